/*
 * Each test builds a minimal level scene inside Scene. It sets only the controller fields and
 * child objects that level reads, then drives the level with Tap and Drag and advances time with
 * Run. The checks cover object state and whether the Exit returned by Door has opened. Levels that
 * draw a random start are seeded first so the tap counts derived from that start repeat between
 * runs. Each Run length is chosen to outlast the level's transition, so the check that follows
 * holds only after that wait; shortening a wait can make an assert fire mid-animation.
 */
using System;
using UnityEngine;
using Xunit;
using static Play;

public class Levels046_057Tests {
	[Fact]
	public void Level046_HexagonsTurnedToZeroOpenTheDoor () {
		Level046Controller c = null;
		Exit exit = null;
		// Fixed seed so whatever starting rotations the level draws are the same on every run.
		UnityEngine.Random.InitState(46);
		Scene(() => {
			exit = Door();
			c = Level<Level046Controller>();
			c.arrHexagons = new GameObject[3];
			for (int i = 0; i < 3; i++) {
				// Hexagons sit at x = -1.5, 0 and 1.5 (1.5 * i - 1.5) and are parented under the
				// controller.
				c.arrHexagons[i] = Make("Hexagon" + i, 1.5f * i - 1.5f, 0, typeof(CircleCollider2D), typeof(Level046Hexagon)).Under(c.gameObject);
			}
			// Starts inactive; once every hexagon is solved the level is expected to show it.
			c.bigCollider = Make("bigCollider", 0, 0).Off();
		});
		Run(0.1f);
		GameObject h = c.arrHexagons[0];
		float z = h.transform.rotation.eulerAngles.z;
		// Two taps with no Run between them still give a single 60-degree step in the assert
		// below, so a tap made while a turn is in progress has no further effect. Example: z = 300
		// expects (300 + 60) % 360 = 0.
		Tap(h);
		Tap(h);
		Run(0.6f);
		Assert.Equal((z + 60) % 360, h.transform.rotation.eulerAngles.z);
		foreach (GameObject hex in c.arrHexagons) {
			// Taps needed to bring the rotation to 0 in 60-degree steps. For z = 120, (360 - 120)
			// / 60 = 4 taps; for z = 0, 360 / 60 = 6 and % 6 gives 0, so no taps. Math.Round
			// absorbs float drift such as 299.9998.
			for (int n = (int)Math.Round((360 - hex.transform.rotation.eulerAngles.z) / 60) % 6; n > 0; n--) {
				Tap(hex);
				Run(0.6f);
			}
		}
		Assert.True(c.bigCollider.activeSelf);
		// The solve shows bigCollider at once, but the door opens only after a delay; the 3-second
		// Run covers it.
		Assert.False(exit.isOpen);
		Run(3f);
		Assert.True(exit.isOpen);
	}

	[Fact]
	public void Level047_RopeThenBatteriesMoveTheCabinet () {
		Level047Controller c = null;
		Exit exit = null;
		GameObject rope = null, bat = null;
		Scene(() => {
			exit = Door();
			Bag(2);
			c = Level<Level047Controller>();
			c.rope = rope = Item("Rope", -1, -1.5f);
			bat = Item("Bateries", 1, -1.5f);
			// The cabinet accepts only the rope through ropeToShkaf; the winch button below
			// accepts only the batteries.
			c.shkaf = Button("Shkaf", -1.5f, 1, c, "ropeToShkaf", rope).gameObject;
			c.shkaf.AddComponent<AudioSource>();
			Button("Lebedka", 1.5f, 1, c, "bateriesToLebedka", bat);
			c.ropeInShkaf = Make("RopeInShkaf", -1.5f, 1).Off();
			c.ropeInShkaf2 = Make("RopeInShkaf2", -1.5f, 1).Off();
		});
		Tap(rope);
		Tap(bat);
		// Batteries offered to the winch before the rope is in the cabinet are refused: they stay
		// active and end at (-1.5, -4.5) rather than being used.
		Drag(bat, new Vector3(1.5f, 1));
		Assert.True(bat.activeSelf);
		Assert.Equal(new Vector3(-1.5f, -4.5f), bat.transform.position);
		Drag(rope, new Vector3(-1.5f, 1));
		Assert.True(c.ropeInShkaf.activeSelf && !rope.activeSelf);
		// With the rope in place the same drop is accepted and the batteries disappear. After 3.7
		// s the cabinet has moved to x = -0.7 and the door is open.
		Drag(bat, new Vector3(1.5f, 1));
		Run(0.1f);
		Assert.False(bat.activeSelf);
		Run(3.7f);
		Assert.Equal(-0.7f, c.shkaf.transform.position.x, 3);
		Assert.True(exit.isOpen);
	}

	[Fact]
	public void Level048_IconsTappedToTheirColours () {
		Level048Controller c = null;
		Exit exit = null;
		// Four colours for three icons, so one colour in the cycle matches no icon.
		Color[] colors = { Color.red, Color.green, Color.white, Color.magenta };
		UnityEngine.Random.InitState(48);
		Scene(() => {
			exit = Door();
			c = Level<Level048Controller>();
			c.arrColors = colors;
			c.arrIcons = new GameObject[3];
			for (int i = 0; i < 3; i++) {
				c.arrIcons[i] = Make("Icon" + i, 1.5f * i - 1.5f, 0, typeof(SpriteRenderer), typeof(CircleCollider2D), typeof(Level048Icon));
				c.arrIcons[i].GetComponent<Level048Icon>().trueColor = colors[i];
			}
		});
		Run(0.1f);
		Level048Icon first = c.arrIcons[0].GetComponent<Level048Icon>();
		// Taps until the icon shows its true colour. With four colours at most three taps are
		// needed; the bound of 5 stops the loop from spinning forever if a colour is never
		// reached.
		for (int k = 0; k < 5 && !first.isTrueColor; k++) {
			Tap(first.gameObject);
		}
		// One more tap moves a matched icon off its colour again, so a match is not locked while
		// the other icons are unsolved.
		Tap(first.gameObject);
		Assert.False(first.isTrueColor);
		foreach (GameObject icon in c.arrIcons) {
			for (int k = 0; k < 5 && !icon.GetComponent<Level048Icon>().isTrueColor; k++) {
				Tap(icon);
			}
		}
		// When the last icon matches, its collider is switched off and no further taps register;
		// the door opens about 2 s later.
		Assert.False(c.arrIcons[2].GetComponent<CircleCollider2D>().enabled);
		Run(2.1f);
		Assert.True(exit.isOpen);
	}

	[Fact]
	public void Level050_HexesDroppedOnHexagonsOpenTheDoor () {
		Level050Controller c = null;
		Exit exit = null;
		GameObject[] hex = new GameObject[4];
		Scene(() => {
			exit = Door();
			c = Level<Level050Controller>();
			c.arrHexagons = new GameObject[4];
			for (int i = 0; i < 4; i++) {
				c.arrHexagons[i] = Make("hexagon" + i, 1.5f * i - 2.25f, 1, typeof(CircleCollider2D), typeof(Level050Hexagon));
				// Each hex starts 2.5 units below its hexagon, at x = -2.25, -0.75, 0.75 and 2.25.
				hex[i] = Make("Hex" + i, 1.5f * i - 2.25f, -1.5f, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(DragListener), typeof(Level050Hex));
				// The first three hexes are red and the last one is blue.
				hex[i].GetComponent<Level050Hex>().hexColor = i < 3 ? "red" : "blue";
			}
			c.bigCollider = Make("bigCollider", 0, 0).Off();
		});
		// Dropped on empty space, the hex returns to its start at (2.25, -1.5).
		Drag(hex[3], new Vector3(0, -3));
		Assert.Equal(new Vector3(2.25f, -1.5f), hex[3].transform.position);
		// After first being dropped on hexagon 2, hex 3 can still be moved and seated on hexagon
		// 3.
		Drag(hex[3], c.arrHexagons[2].transform.position);
		Run(0.5f);
		Drag(hex[3], c.arrHexagons[3].transform.position);
		Assert.Equal(c.arrHexagons[3].transform.position, hex[3].transform.position);
		// Puts every hex on its matching hexagon, hex 3 included again. The 0.5 s Runs let each
		// placement finish before the next drag.
		for (int i = 0; i < 4; i++) {
			Drag(hex[i], c.arrHexagons[i].transform.position);
			Run(0.5f);
		}
		Assert.True(c.bigCollider.activeSelf);
		Run(3.2f);
		Assert.True(exit.isOpen);
	}

	[Fact]
	public void Level051_PencilOverTheSheetRevealsIt () {
		Level051Controller c = null;
		GameObject pencil = null, box = null;
		Scene(() => {
			c = Level<Level051Controller>();
			c.pencilContainer = Make("PencilContainer", -1, 1).Off();
			// The pencil's Animator starts disabled; the test expects the level to enable it once
			// the sheet is drawn on.
			Make("Pencil", -1, 1, typeof(Animator)).Under(c.pencilContainer).GetComponent<Animator>().enabled = false;
			Bag(2);
			pencil = Item("Pencil", 1.5f, -1.5f);
			c.list = Button("List", 0, 1, c, "pencilToBoard", pencil).gameObject;
			// The pencil stays invisible until the box is tapped.
			pencil.GetComponent<SpriteRenderer>().enabled = false;
			box = Button("Box", -1.5f, -1.5f, c, "clickToPencil", null, pencil).gameObject;
		});
		Tap(box);
		Assert.True(pencil.GetComponent<SpriteRenderer>().enabled);
		Tap(pencil);
		// Dropping the pencil on the sheet shows the container. After 1.8 s the sheet is scaled to
		// zero width, the pencil animation has run, and the container is hidden again.
		Drag(pencil, c.list.transform.position);
		Assert.True(c.pencilContainer.activeSelf);
		Run(1.8f);
		Assert.Equal(0, c.list.transform.localScale.x, 3);
		Assert.True(c.pencilContainer.transform.Find("Pencil").GetComponent<Animator>().enabled);
		Assert.False(c.pencilContainer.activeSelf);
	}

	[Fact]
	public void Level052_RocksMovedOntoTheirRings () {
		Level052Controller c = null;
		Exit exit = null;
		GameObject red = null, blue = null;
		Scene(() => {
			exit = Door();
			c = Level<Level052Controller>();
			Level052Cell[] cells = new Level052Cell[3];
			string[] colors = { "Red", "Blue", "Green" };
			for (int i = 0; i < 3; i++) {
				// Rings sit at Red (-1, 0), Blue (1, 0) and Green (0, 1.5): i == 2 picks (0, 1.5),
				// otherwise x = 2i - 1.
				cells[i] = Make("Ring" + colors[i], i == 2 ? 0 : 2 * i - 1, i == 2 ? 1.5f : 0, typeof(BoxCollider2D), typeof(Level052Cell)).GetComponent<Level052Cell>();
				cells[i].ringColor = colors[i];
			}
			for (int i = 0; i < 3; i++) {
				// Each ring lists the other two as neighbours, so the three rings form a fully
				// connected triangle.
				cells[i].arrAvailableCells = new[] { cells[(i + 1) % 3].gameObject, cells[(i + 2) % 3].gameObject };
			}
			GameObject Rock (string n, float x) {
				GameObject r = Make(n, x, 0, typeof(SpriteRenderer), typeof(CircleCollider2D), typeof(Level052Rock));
				r.GetComponent<CircleCollider2D>().radius = 0.25f;
				r.GetComponent<SpriteRenderer>().sortingOrder = 1;
				return r;
			}
			// The red rock starts on the blue ring (x = 1) and the blue rock on the red ring (x =
			// -1), leaving green empty.
			c.arrRocks = new[] { red = Rock("RockRed", 1), blue = Rock("RockBlue", -1) };
			c.bigCollider = Make("bigCollider", 0, 0).Off();
		});
		Run(0.1f);
		// Trace: red moves to the empty green ring (0, 1.5), which is not its colour. Blue then
		// moves to the freed blue ring at (1, 0). Red then moves to the freed red ring at (-1, 0),
		// and both rocks are home.
		Tap(red);
		Run(0.6f);
		Assert.Equal(new Vector3(0, 1.5f), red.transform.position);
		Assert.False(red.GetComponent<Level052Rock>().isTrueColor);
		Tap(blue);
		Run(0.6f);
		Tap(red);
		Run(0.6f);
		Assert.Equal(new Vector3(-1, 0), red.transform.position);
		Assert.True(c.bigCollider.activeSelf);
		Run(2.8f);
		Assert.True(exit.isOpen);
	}

	[Fact]
	public void Level053_ShowerLaundryGlovesKeyAndLock () {
		Level053Controller c = null;
		Exit exit = null;
		GameObject basin = null, gloves = null;
		GameObject[] wash = new GameObject[5];
		Scene(() => {
			exit = Door();
			Bag(2);
			c = Level<Level053Controller>();
			// Shaking the device calls showClothes on the controller.
			c.gameObject.AddComponent<ShakeListener>().Wire(c, "showClothes");
			c.basin = basin = Make("Basin", 0, -1, typeof(BoxCollider2D), typeof(AudioSource), typeof(DragListener), typeof(Level053Basin));
			basin.GetComponent<Level053Basin>().water = Make("Water", 2.5f, -1).Off();
			Make("basinCollider", 2.5f, -1.5f, typeof(BoxCollider2D));
			c.clothes = Make("Clothes", 0, 0).Off();
			GameObject powder = Make("PowderInBasin", 0, -1).Off(), foam = Make("Foam", 0, -1).Off();
			string[] names = { "Powder", "Shirt", "Socks", "Pants", "Dress" };
			for (int i = 0; i < 5; i++) {
				wash[i] = Make(names[i], 1.2f * i - 2.4f, 2, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(DragListener), typeof(Level053Clothes)).Under(c.clothes);
				wash[i].GetComponent<Level053Clothes>().Set("powder", powder).Set("foam", foam);
			}
			c.powderPart = Make("PowderPart", -2, 2);
			gloves = Item("Gloves", -1.5f, -2.5f);
			c.women1 = Button("Woman", 1.5f, 0.5f, c, "womanWithGlowes", gloves).gameObject;
			c.women2 = Make("Woman2", 1.5f, 0.5f).Off();
			c.zajigalka = Make("Zajigalka", 1.5f, 0.5f).Off();
			c.matches = Make("Matches", 1.5f, 0.5f).Off();
			c.key = Item("Key", 1.5f, 0.5f).Off();
			c.key.GetComponent<Entity>().Wire(c, "clickToKey");
			c.doorlock = Button("Doorlock", 0, 2.5f, c, "openDoor", c.key).gameObject.Off();
		});
		Run(0.1f);
		// A shake before the basin has been filled leaves the clothes hidden.
		Input.acceleration = new Vector3(2, 0, 0);
		Run(0.1f);
		Assert.False(c.clothes.activeSelf);
		Input.acceleration = Vector3.zero;
		// The basin is dropped on basinCollider. After 2.6 s it is back at (0, -1) and no longer
		// held.
		Drag(basin, new Vector3(2.5f, -1.5f));
		Run(2.6f);
		Assert.Equal(new Vector3(0, -1), basin.transform.position);
		Assert.False(basin.GetComponent<DragListener>().isTouch);
		// The same shake now shows the clothes and hides powderPart.
		Input.acceleration = new Vector3(2, 0, 0);
		Run(0.1f);
		Assert.True(c.clothes.activeSelf && !c.powderPart.activeSelf);
		Tap(gloves);
		// Drops all five items, powder included, into the basin; five drops leave clothesCount at
		// 4.
		foreach (GameObject w in wash) {
			Drag(w, basin.transform.position);
			Run(0.6f);
		}
		Assert.Equal(4, c.clothesCount);
		// Gloves given to the woman swap in the lighter, the matches and the door lock, which
		// reveals the key.
		Drag(gloves, c.women1.transform.position);
		Run(2.2f);
		Assert.True(!gloves.activeSelf && c.zajigalka.activeSelf && c.matches.activeSelf && c.doorlock.activeSelf);
		Tap(c.key);
		Drag(c.key, c.doorlock.transform.position);
		Assert.False(c.doorlock.activeSelf);
		Run(1.1f);
		Assert.True(exit.isOpen);
	}

	[Fact]
	public void Level054_TilesSlidUntilThePathIsWhole () {
		Level054Controller c = null;
		Exit exit = null;
		GameObject button = null, t1 = null, t2 = null;
		Scene(() => {
			exit = Door();
			c = Level<Level054Controller>();
			c.desk = Make("Desk", 0, 0).Off();
			// Tiles are spaced 0.775 apart: the empty slot is at -0.775, Tile1 at 0 and Tile2 at
			// 0.775.
			c.emptySquare = Make("empty", -0.775f, 0, typeof(BoxCollider2D)).Under(c.desk);
			c.emptySquare.GetComponent<BoxCollider2D>().enabled = false;
			t1 = Make("Tile1", 0, 0, typeof(BoxCollider2D), typeof(Level054Square)).Under(c.desk);
			t2 = Make("Tile2", 0.775f, 0, typeof(BoxCollider2D), typeof(Level054Square)).Under(c.desk);
			foreach (GameObject g in new[] { c.emptySquare, t1, t2 }) {
				g.GetComponent<BoxCollider2D>().size = new Vector2(0.8f, 0.8f);
			}
			GameObject Dot (string n, float x, GameObject parent) {
				GameObject g = Make(n, x, 0, typeof(CircleCollider2D)).Under(parent);
				g.GetComponent<CircleCollider2D>().radius = 0.1f;
				return g;
			}
			// Each tile carries a small dot. The level is solved when the dots sit on Slot0
			// (-0.775) and Slot1 (0).
			Dot("cols1", 0, t1);
			Dot("cols2", 0.775f, t2);
			c.arrColliders = new[] { Dot("Slot0", -0.775f, c.desk).AddComponent<Level054Colliders>().gameObject, Dot("Slot1", 0, c.desk).AddComponent<Level054Colliders>().gameObject };
			c.ball = Make("Ball", 0, 1).Off();
			c.bigCollider = Make("bigCollider", 0, 0).Off();
			button = Button("DeskButton", 2, -2, c, "showDesk").gameObject;
		});
		Tap(button);
		Run(0.1f);
		// Tile2 is not next to the empty slot, so tapping it leaves it at 0.775.
		Tap(t2);
		Run(0.3f);
		Assert.Equal(new Vector3(0.775f, 0), t2.transform.position);
		// Trace: Tile1 slides into the empty slot at -0.775, then Tile2 slides into the freed slot
		// at 0. That puts cols1 on Slot0 and cols2 on Slot1, and the ball appears.
		Tap(t1);
		Run(0.3f);
		Tap(t2);
		Run(0.3f);
		Assert.True(c.ball.activeSelf);
		Run(5.5f);
		Assert.True(exit.isOpen);
	}

	[Fact]
	public void Level055_LinkedSlidersLightBothMarkers () {
		Level055Controller c = null;
		Exit exit = null;
		GameObject[] s = new GameObject[2];
		Scene(() => {
			exit = Door();
			c = Level<Level055Controller>();
			c.curtain = Make("Curtain", 0, 3);
			c.arrCollider = new Level055LightColider[2];
			for (int i = 0; i < 2; i++) {
				s[i] = Make("Slider" + i, 2 * i - 1, 0, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(Level055Slider));
				s[i].GetComponent<SpriteRenderer>().sortingOrder = 1;
				Make("slider_colider", 2 * i - 1, 0, typeof(CircleCollider2D)).Under(s[i]).GetComponent<CircleCollider2D>().radius = 0.1f;
				c.arrCollider[i] = Make("Light" + i, 2 * i - 1, 1, typeof(SpriteRenderer), typeof(AudioSource), typeof(BoxCollider2D), typeof(Level055LightColider)).GetComponent<Level055LightColider>();
				c.arrCollider[i].GetComponent<BoxCollider2D>().size = new Vector2(0.5f, 0.5f);
			}
			for (int i = 0; i < 2; i++) {
				Level055Slider sl = s[i].GetComponent<Level055Slider>();
				// Each slider is linked to the other; deltaDragSecondPos is 0 for the first slider
				// and 1 for the second.
				sl.secondObj = s[1 - i];
				sl.dragAreaFrom = new Vector2(0, -2);
				sl.dragAreaTo = new Vector2(0, 2);
				sl.deltaDragSecondPos = i;
			}
		});
		// Slider 0 at y = 1 lights marker 0. Moving slider 1 to y = 1 lights marker 1 but pushes
		// slider 0 to y = 1.8, which turns marker 0 off.
		Drag(s[0], new Vector3(-1, 1));
		Assert.True(c.arrCollider[0].isOpened);
		Drag(s[1], new Vector3(1, 1));
		Assert.True(c.arrCollider[1].isOpened);
		Assert.Equal(1.8f, s[0].transform.position.y, 3);
		Assert.False(c.arrCollider[0].isOpened || c.isLevelComplete);
		// Putting slider 0 back to y = 1 lights both markers at once and completes the level.
		Drag(s[0], new Vector3(-1, 1));
		Assert.True(c.isLevelComplete);
		Run(0.6f);
		Assert.True(exit.isOpen);
	}

	[Fact]
	public void Level056_CartridgeCopiesAndCardOpenTheDoor () {
		Level056Controller c = null;
		Exit exit = null;
		GameObject bag = null, card = null;
		GameObject[] lists = new GameObject[3];
		Vector3 printer = new Vector3(0, 1.5f), lockAt = new Vector3(2.2f, 2.2f);
		Scene(() => {
			exit = Door();
			Bag(2);
			c = Level<Level056Controller>();
			for (int i = 0; i < 3; i++) {
				// Three sheets are created inactive and assigned to list1..list3. The sprites are
				// named num0..num2 only so the checks below can read which one is shown.
				c.Set("list" + (i + 1), lists[i] = Make("List" + i, -3, -1.5f, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(DragListener), typeof(Level056List)).Off());
				c.Set("sprNum" + i, new Sprite { name = "num" + i });
			}
			bag = Button("Bag", 2, -2, c, "clickToBag").gameObject;
			c.katridj = Item("Katridj", 2, 0.5f);
			card = Item("Card", 1, 0.5f);
			Button("Printer", printer.x, printer.y, c, "katridjToPrinter", c.katridj);
			c.number = Make("Number", 0, 2.5f, typeof(SpriteRenderer));
			c.number.GetComponent<SpriteRenderer>().sprite = c.sprNum0;
			Button("Lock", lockAt.x, lockAt.y, c, "cardToLock", card);
			c.card2 = Make("Card2", lockAt.x, lockAt.y).Off();
			c.man = Make("Man", -1, 0);
		});
		Tap(bag);
		Run(0.7f);
		Tap(c.katridj);
		Tap(card);
		// Before printing, the lock refuses the card and card2 stays hidden.
		Drag(card, lockAt);
		Assert.False(c.card2.activeSelf);
		// The cartridge in the printer sets the counter to num2; printing the two sheets then
		// counts it down to num0.
		Drag(c.katridj, printer);
		Assert.Equal("num2", c.number.GetComponent<SpriteRenderer>().sprite.name);
		Drag(lists[0], printer);
		Drag(lists[1], printer);
		Assert.Equal("num0", c.number.GetComponent<SpriteRenderer>().sprite.name);
		// After the wait the lock accepts the card; the door opens 3.1 s later.
		Run(5f);
		Drag(card, lockAt);
		Assert.True(c.card2.activeSelf);
		Run(3.1f);
		Assert.True(exit.isOpen);
	}

	[Fact]
	public void Level057_RowsTappedUntilTheImageIsWhole () {
		Level057Controller c = null;
		Exit exit = null;
		GameObject[] img = new GameObject[3];
		Scene(() => {
			exit = Door();
			c = Level<Level057Controller>();
			c.arrImages = img;
			// Six positions: entries 0 to 2 are image starts, (0.96, 0), (0.96, -0.96) and (0,
			// -0.96). Entries 3 to 5 are their target points, (0, 0), (0.96, 0) and (0, -0.96).
			// img2 starts on its target, and the empty square is at (0, 0).
			float[] x = { 0.96f, 0.96f, 0, 0, 0.96f, 0 }, y = { 0, -0.96f, -0.96f, 0, 0, -0.96f };
			for (int i = 0; i < 3; i++) {
				img[i] = Make("img" + i, x[i], y[i], typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(Level057Image)).Under(c.gameObject);
				img[i].GetComponent<SpriteRenderer>().sortingOrder = 1;
				Make("collider", x[i], y[i], typeof(CircleCollider2D), typeof(Level057Collider)).Off().Under(img[i]);
				Make("img" + i + "colz", x[i + 3], y[i + 3], typeof(CircleCollider2D)).Under(c.gameObject);
			}
			GameObject empty = Make("empty", 0, 0, typeof(BoxCollider2D)).Under(c.gameObject);
			for (int i = 0; i < 4; i++) {
				// Walls around the 2x2 grid. i = 0 is the left wall at (-0.96, -0.48) and i = 1
				// the right wall at (1.92, -0.48), both 0.9x1.9. i = 2 is the bottom wall at
				// (0.48, 2.88 * 2 - 7.68 = -1.92) and i = 3 the top wall at (0.48, 0.96), both
				// 1.9x0.9.
				Make("Border", i < 2 ? 2.88f * i - 0.96f : 0.48f, i < 2 ? -0.48f : 2.88f * i - 7.68f, typeof(BoxCollider2D)).GetComponent<BoxCollider2D>().size = i < 2 ? new Vector2(0.9f, 1.9f) : new Vector2(1.9f, 0.9f);
			}
			foreach (GameObject g in new[] { img[0], img[1], img[2], empty }) {
				g.GetComponent<BoxCollider2D>().size = new Vector2(0.9f, 0.9f);
			}
			c.bigCollider = Make("bigKol", 0.48f, -0.48f, typeof(SpriteRenderer), typeof(BoxCollider2D)).Off();
			c.bigCollider.GetComponent<SpriteRenderer>().sortingOrder = 5;
			c.bigCollider.GetComponent<BoxCollider2D>().size = new Vector2(2, 2);
			c.finishImage1 = Make("Finish1", 0, -2);
			c.finishImage2 = Make("Finish2", 1, -2);
		});
		GameObject first = img[0];
		// img0 slides into the empty (0, 0), which is its target point, so isTruePos is set.
		Tap(first);
		Run(0.6f);
		Assert.True(first.GetComponent<Level057Image>().isTruePos);
		// Tapping again slides it back to the now-empty (0.96, 0) and clears isTruePos.
		Tap(first);
		Run(0.6f);
		Assert.Equal(new Vector3(0.96f, 0), first.transform.position);
		Assert.False(first.GetComponent<Level057Image>().isTruePos);
		// img0 returns to (0, 0), and img1 slides up into the freed (0.96, 0), its own target; all
		// three images are in place.
		Tap(first);
		Run(0.6f);
		Tap(img[1]);
		Run(0.6f);
		Assert.Equal(new Vector3(0.96f, 0), img[1].transform.position);
		Run(5f);
		Assert.True(exit.isOpen);
	}
}
