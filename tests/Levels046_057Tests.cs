using System;
using UnityEngine;
using Xunit;

public class Levels046_057Tests {
	static AudioSource Audio () {
		return Play.Make("Audio", 0, -6, typeof(AudioSource)).GetComponent<AudioSource>();
	}

	static T Level<T> () where T : Component, new() {
		return Play.Make("Level", 0, 0, typeof(AudioSource), typeof(T)).GetComponent<T>();
	}

	static GameObject Off (GameObject go) {
		go.SetActive(false);
		return go;
	}

	// A scene object running a level call: when tapped, or (item) when an inventory item is used on it.
	static GameObject On (string name, float x, float y, MonoBehaviour level, string method, bool item, params object[] args) {
		GameObject go = Play.Make(name, x, y, typeof(BoxCollider2D), typeof(TouchListener));
		go.GetComponent<TouchListener>().Wire(level, method, args).isTouch = !item;
		return go;
	}

	static GameObject Item (string name, float x, float y) {
		GameObject go = Play.Make(name, x, y, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(Entity));
		go.GetComponent<SpriteRenderer>().sortingOrder = 1;
		return go;
	}

	static void Bag () {
		Play.Make("Inventory", 0, -4, typeof(Inventory)).GetComponent<Inventory>().getEntity = new[] {
			Play.Make("Slot1", -2, -4, typeof(InventorySlot)).GetComponent<InventorySlot>(),
			Play.Make("Slot2", -1, -4, typeof(InventorySlot)).GetComponent<InventorySlot>() };
	}

	[Fact]
	public void Level046_HexagonsTurnedToZeroOpenTheDoor () {
		Level046Controller c = null;
		Exit exit = null;
		UnityEngine.Random.InitState(46);
		Play.Scene(() => {
			exit = Play.Door();
			c = Level<Level046Controller>();
			c.arrHexagons = new GameObject[3];
			for (int i = 0; i < 3; i++) {
				c.arrHexagons[i] = Play.Make("Hexagon" + i, 1.5f * i - 1.5f, 0, typeof(CircleCollider2D), typeof(Level046Hexagon)).Under(c.gameObject);
			}
			c.bigCollider = Off(Play.Make("bigCollider", 0, 0));
			c.clickAudio = c.magicAudio = Audio();
		});
		Play.Run(0.1f);
		GameObject h = c.arrHexagons[0];
		float z = h.transform.rotation.eulerAngles.z;
		Play.Tap(h);
		Play.Tap(h);
		Play.Run(0.6f);
		Assert.Equal((z + 60) % 360, h.transform.rotation.eulerAngles.z);
		foreach (GameObject hex in c.arrHexagons) {
			for (int n = (int)Math.Round((360 - hex.transform.rotation.eulerAngles.z) / 60) % 6; n > 0; n--) {
				Play.Tap(hex);
				Play.Run(0.6f);
			}
		}
		Assert.True(c.bigCollider.activeSelf);
		Assert.False(exit.isOpen);
		Play.Run(3f);
		Assert.True(exit.isOpen);
	}

	[Fact]
	public void Level047_RopeThenBatteriesMoveTheCabinet () {
		Level047Controller c = null;
		Exit exit = null;
		GameObject rope = null, bat = null;
		Play.Scene(() => {
			exit = Play.Door();
			Bag();
			c = Level<Level047Controller>();
			c.shkaf = On("Shkaf", -1.5f, 1, c, "ropeToShkaf", true);
			c.shkaf.AddComponent<AudioSource>();
			On("Lebedka", 1.5f, 1, c, "bateriesToLebedka", true);
			c.rope = rope = Item("Rope", -1, -1.5f);
			bat = Item("Bateries", 1, -1.5f);
			c.ropeInShkaf = Off(Play.Make("RopeInShkaf", -1.5f, 1));
			c.ropeInShkaf2 = Off(Play.Make("RopeInShkaf2", -1.5f, 1));
		});
		Play.Tap(rope);
		Play.Tap(bat);
		Play.Drag(bat, new Vector3(1.5f, 1));
		Assert.True(bat != null);
		Assert.Equal(new Vector3(-1, -4), bat.transform.position);
		Play.Drag(rope, new Vector3(-1.5f, 1));
		Assert.True(c.ropeInShkaf.activeSelf && !rope.activeSelf);
		Play.Drag(bat, new Vector3(1.5f, 1));
		Play.Run(0.1f);
		Assert.True(bat == null);
		Play.Run(3.7f);
		Assert.Equal(-0.7f, c.shkaf.transform.position.x, 3);
		Assert.True(exit.isOpen);
	}

	[Fact]
	public void Level048_IconsTappedToTheirColours () {
		Level048Controller c = null;
		Exit exit = null;
		Color[] colors = { Color.red, Color.green, Color.white, Color.magenta };
		UnityEngine.Random.InitState(48);
		Play.Scene(() => {
			exit = Play.Door();
			c = Level<Level048Controller>();
			c.arrColors = colors;
			c.arrIcons = new GameObject[3];
			for (int i = 0; i < 3; i++) {
				c.arrIcons[i] = Play.Make("Icon" + i, 1.5f * i - 1.5f, 0, typeof(SpriteRenderer), typeof(CircleCollider2D), typeof(Level048Icon));
				c.arrIcons[i].GetComponent<Level048Icon>().trueColor = colors[i];
			}
			c.clickAudio = c.magicAudio = Audio();
		});
		Play.Run(0.1f);
		Level048Icon first = c.arrIcons[0].GetComponent<Level048Icon>();
		for (int k = 0; k < 5 && !first.isTrueColor; k++) {
			Play.Tap(first.gameObject);
		}
		Play.Tap(first.gameObject);
		Assert.False(first.isTrueColor);
		foreach (GameObject icon in c.arrIcons) {
			for (int k = 0; k < 5 && !icon.GetComponent<Level048Icon>().isTrueColor; k++) {
				Play.Tap(icon);
			}
		}
		Assert.False(c.arrIcons[2].GetComponent<CircleCollider2D>().enabled);
		Play.Run(2.1f);
		Assert.True(exit.isOpen);
	}

	[Fact]
	public void Level050_HexesDroppedOnHexagonsOpenTheDoor () {
		Level050Controller c = null;
		Exit exit = null;
		GameObject[] hex = new GameObject[4];
		Play.Scene(() => {
			exit = Play.Door();
			c = Level<Level050Controller>();
			c.arrHexagons = new GameObject[4];
			for (int i = 0; i < 4; i++) {
				c.arrHexagons[i] = Play.Make("hexagon" + i, 1.5f * i - 2.25f, 1, typeof(CircleCollider2D), typeof(Level050Hexagon));
				hex[i] = Play.Make("Hex" + i, 1.5f * i - 2.25f, -1.5f, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(DragListener), typeof(Level050Hex));
				hex[i].GetComponent<Level050Hex>().hexColor = i < 3 ? "red" : "blue";
			}
			c.bigCollider = Off(Play.Make("bigCollider", 0, 0));
			c.clickAudio = c.magicAudio = Audio();
		});
		Play.Drag(hex[3], new Vector3(0, -3));
		Assert.Equal(new Vector3(2.25f, -1.5f), hex[3].transform.position);
		for (int i = 0; i < 4; i++) {
			Play.Drag(hex[i], c.arrHexagons[i].transform.position);
			Play.Run(0.5f);
		}
		Assert.True(c.bigCollider.activeSelf);
		Play.Run(3.2f);
		Assert.True(exit.isOpen);
	}

	[Fact]
	public void Level051_PencilOverTheSheetRevealsIt () {
		Level051Controller c = null;
		GameObject pencil = null, box = null;
		Play.Scene(() => {
			c = Level<Level051Controller>();
			c.pencilContainer = Off(Play.Make("PencilContainer", -1, 1));
			Play.Make("Pencil", -1, 1, typeof(Animator)).Under(c.pencilContainer).GetComponent<Animator>().enabled = false;
			Bag();
			c.list = On("List", 0, 1, c, "pencilToBoard", true);
			pencil = Item("Pencil", 1.5f, -1.5f);
			pencil.GetComponent<SpriteRenderer>().enabled = false;
			box = On("Box", -1.5f, -1.5f, c, "clickToPencil", false, pencil);
		});
		Play.Tap(box);
		Assert.True(pencil.GetComponent<SpriteRenderer>().enabled);
		Play.Tap(pencil);
		Play.Drag(pencil, c.list.transform.position);
		Assert.True(c.pencilContainer.activeSelf);
		Play.Run(1.8f);
		Assert.Equal(0, c.list.transform.localScale.x, 3);
		Assert.True(c.pencilContainer.transform.Find("Pencil").GetComponent<Animator>().enabled);
		Assert.False(c.pencilContainer.activeSelf);
	}

	[Fact]
	public void Level052_RocksMovedOntoTheirRings () {
		Level052Controller c = null;
		Exit exit = null;
		GameObject red = null, blue = null;
		Play.Scene(() => {
			exit = Play.Door();
			c = Level<Level052Controller>();
			Level052Cell[] cells = new Level052Cell[3];
			string[] colors = { "Red", "Blue", "Green" };
			for (int i = 0; i < 3; i++) {
				cells[i] = Play.Make("Ring" + colors[i], i == 2 ? 0 : 2 * i - 1, i == 2 ? 1.5f : 0, typeof(BoxCollider2D), typeof(Level052Cell)).GetComponent<Level052Cell>();
				cells[i].ringColor = colors[i];
			}
			for (int i = 0; i < 3; i++) {
				cells[i].arrAvailableCells = new[] { cells[(i + 1) % 3].gameObject, cells[(i + 2) % 3].gameObject };
			}
			red = Play.Make("RockRed", 1, 0, typeof(SpriteRenderer), typeof(CircleCollider2D), typeof(Level052Rock));
			blue = Play.Make("RockBlue", -1, 0, typeof(SpriteRenderer), typeof(CircleCollider2D), typeof(Level052Rock));
			foreach (GameObject r in new[] { red, blue }) {
				r.GetComponent<CircleCollider2D>().radius = 0.25f;
				r.GetComponent<SpriteRenderer>().sortingOrder = 1;
			}
			c.arrRocks = new[] { red, blue };
			c.bigCollider = Off(Play.Make("bigCollider", 0, 0));
			c.clickAudio = c.magicAudio = Audio();
		});
		Play.Run(0.1f);
		Play.Tap(red);
		Play.Run(0.6f);
		Assert.Equal(new Vector3(0, 1.5f), red.transform.position);
		Assert.False(red.GetComponent<Level052Rock>().isTrueColor);
		Play.Tap(blue);
		Play.Run(0.6f);
		Play.Tap(red);
		Play.Run(0.6f);
		Assert.Equal(new Vector3(-1, 0), red.transform.position);
		Assert.True(c.bigCollider.activeSelf);
		Play.Run(2.8f);
		Assert.True(exit.isOpen);
	}

	[Fact]
	public void Level053_ShowerLaundryGlovesKeyAndLock () {
		Level053Controller c = null;
		Exit exit = null;
		GameObject basin = null, gloves = null;
		GameObject[] wash = new GameObject[5];
		Play.Scene(() => {
			exit = Play.Door();
			Bag();
			c = Level<Level053Controller>();
			c.gameObject.AddComponent<ShakeListener>().Wire(c, "showClothes");
			c.basin = basin = Play.Make("Basin", 0, -1, typeof(BoxCollider2D), typeof(AudioSource), typeof(DragListener), typeof(Level053Basin));
			basin.GetComponent<Level053Basin>().water = Off(Play.Make("Water", 2.5f, -1));
			Play.Make("basinCollider", 2.5f, -1.5f, typeof(BoxCollider2D));
			c.clothes = Off(Play.Make("Clothes", 0, 0));
			GameObject powder = Off(Play.Make("PowderInBasin", 0, -1)), foam = Off(Play.Make("Foam", 0, -1));
			string[] names = { "Powder", "Shirt", "Socks", "Pants", "Dress" };
			for (int i = 0; i < 5; i++) {
				wash[i] = Play.Make(names[i], 1.2f * i - 2.4f, 2, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(DragListener), typeof(Level053Clothes)).Under(c.clothes);
				wash[i].GetComponent<Level053Clothes>().Set("powder", powder).Set("foam", foam);
			}
			c.powderPart = Play.Make("PowderPart", -2, 2);
			c.women1 = On("Woman", 1.5f, 0.5f, c, "womanWithGlowes", true);
			c.women2 = Off(Play.Make("Woman2", 1.5f, 0.5f));
			c.zajigalka = Off(Play.Make("Zajigalka", 1.5f, 0.5f));
			c.matches = Off(Play.Make("Matches", 1.5f, 0.5f));
			c.key = Off(Item("Key", 1.5f, 0.5f));
			c.key.GetComponent<Entity>().Wire(c, "clickToKey");
			c.doorlock = Off(On("Doorlock", 0, 2.5f, c, "openDoor", true));
			gloves = Item("Gloves", -1.5f, -2.5f);
			c.magicAudio = c.clickAudio = c.audioWater = c.audioWaterDrop = Audio();
		});
		Play.Run(0.1f);
		Input.acceleration = new Vector3(2, 0, 0);
		Play.Run(0.1f);
		Assert.False(c.clothes.activeSelf);
		Input.acceleration = Vector3.zero;
		Play.Drag(basin, new Vector3(2.5f, -1.5f));
		Play.Run(2.6f);
		Assert.Equal(new Vector3(0, -1), basin.transform.position);
		Assert.False(basin.GetComponent<DragListener>().isTouch);
		Input.acceleration = new Vector3(2, 0, 0);
		Play.Run(0.1f);
		Assert.True(c.clothes.activeSelf && !c.powderPart.activeSelf);
		Play.Tap(gloves);
		foreach (GameObject w in wash) {
			Play.Drag(w, basin.transform.position);
			Play.Run(0.6f);
		}
		Assert.Equal(4, c.clothesCount);
		Play.Drag(gloves, c.women1.transform.position);
		Play.Run(2.2f);
		Assert.True(gloves == null && c.zajigalka.activeSelf && c.matches.activeSelf && c.doorlock.activeSelf);
		Play.Tap(c.key);
		Play.Drag(c.key, c.doorlock.transform.position);
		Assert.False(c.doorlock.activeSelf);
		Play.Run(1.1f);
		Assert.True(exit.isOpen);
	}

	[Fact]
	public void Level054_TilesSlidUntilThePathIsWhole () {
		Level054Controller c = null;
		Exit exit = null;
		GameObject button = null, t1 = null, t2 = null;
		Play.Scene(() => {
			exit = Play.Door();
			c = Level<Level054Controller>();
			c.desk = Off(Play.Make("Desk", 0, 0));
			c.emptySquare = Play.Make("empty", -0.775f, 0, typeof(BoxCollider2D)).Under(c.desk);
			c.emptySquare.GetComponent<BoxCollider2D>().enabled = false;
			t1 = Play.Make("Tile1", 0, 0, typeof(BoxCollider2D), typeof(Level054Square)).Under(c.desk);
			t2 = Play.Make("Tile2", 0.775f, 0, typeof(BoxCollider2D), typeof(Level054Square)).Under(c.desk);
			foreach (GameObject g in new[] { c.emptySquare, t1, t2 }) {
				g.GetComponent<BoxCollider2D>().size = new Vector2(0.8f, 0.8f);
			}
			Play.Make("cols1", 0, 0, typeof(CircleCollider2D)).Under(t1).GetComponent<CircleCollider2D>().radius = 0.1f;
			Play.Make("cols2", 0.775f, 0, typeof(CircleCollider2D)).Under(t2).GetComponent<CircleCollider2D>().radius = 0.1f;
			c.arrColliders = new GameObject[2];
			for (int i = 0; i < 2; i++) {
				c.arrColliders[i] = Play.Make("Slot" + i, 0.775f * i - 0.775f, 0, typeof(CircleCollider2D), typeof(Level054Colliders)).Under(c.desk);
				c.arrColliders[i].GetComponent<CircleCollider2D>().radius = 0.1f;
			}
			c.ball = Off(Play.Make("Ball", 0, 1));
			c.bigCollider = Off(Play.Make("bigCollider", 0, 0));
			c.magicAudio = c.swipeAudio = Audio();
			button = On("DeskButton", 2, -2, c, "showDesk", false);
		});
		Play.Tap(button);
		Play.Run(0.1f);
		Play.Tap(t2);
		Play.Run(0.3f);
		Assert.Equal(new Vector3(0.775f, 0), t2.transform.position);
		Play.Tap(t1);
		Play.Run(0.3f);
		Play.Tap(t2);
		Play.Run(0.3f);
		Assert.True(c.ball.activeSelf);
		Play.Run(5.5f);
		Assert.True(exit.isOpen);
	}

	[Fact]
	public void Level055_LinkedSlidersLightBothMarkers () {
		Level055Controller c = null;
		Exit exit = null;
		GameObject[] s = new GameObject[2];
		Play.Scene(() => {
			exit = Play.Door();
			c = Level<Level055Controller>();
			c.curtain = Play.Make("Curtain", 0, 3);
			c.arrCollider = new Level055LightColider[2];
			for (int i = 0; i < 2; i++) {
				s[i] = Play.Make("Slider" + i, 2 * i - 1, 0, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(Level055Slider));
				s[i].GetComponent<SpriteRenderer>().sortingOrder = 1;
				Play.Make("slider_colider", 2 * i - 1, 0, typeof(CircleCollider2D)).Under(s[i]).GetComponent<CircleCollider2D>().radius = 0.1f;
				c.arrCollider[i] = Play.Make("Light" + i, 2 * i - 1, 1, typeof(SpriteRenderer), typeof(AudioSource), typeof(BoxCollider2D), typeof(Level055LightColider)).GetComponent<Level055LightColider>();
				c.arrCollider[i].GetComponent<BoxCollider2D>().size = new Vector2(0.5f, 0.5f);
			}
			for (int i = 0; i < 2; i++) {
				Level055Slider sl = s[i].GetComponent<Level055Slider>();
				sl.secondObj = s[1 - i];
				sl.dragAreaFrom = new Vector2(0, -2);
				sl.dragAreaTo = new Vector2(0, 2);
				sl.deltaDragSecondPos = i;
			}
		});
		Play.Drag(s[0], new Vector3(-1, 1));
		Assert.True(c.arrCollider[0].isOpened);
		Play.Drag(s[1], new Vector3(1, 1));
		Assert.True(c.arrCollider[1].isOpened);
		Assert.Equal(1.8f, s[0].transform.position.y, 3);
		Assert.False(c.arrCollider[0].isOpened || c.isLevelComplete);
		Play.Drag(s[0], new Vector3(-1, 1));
		Assert.True(c.isLevelComplete);
		Play.Run(0.6f);
		Assert.True(exit.isOpen);
	}

	[Fact]
	public void Level056_CartridgeCopiesAndCardOpenTheDoor () {
		Level056Controller c = null;
		Exit exit = null;
		GameObject bag = null, card = null;
		GameObject[] lists = new GameObject[3];
		Play.Scene(() => {
			exit = Play.Door();
			Bag();
			c = Level<Level056Controller>();
			for (int i = 0; i < 3; i++) {
				c.Set("list" + (i + 1), lists[i] = Off(Play.Make("List" + i, -3, -1.5f, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(DragListener), typeof(Level056List))));
			}
			bag = On("Bag", 2, -2, c, "clickToBag", false);
			On("Printer", 0, 1.5f, c, "katridjToPrinter", true);
			c.sprNum0 = new Sprite { name = "num0" };
			c.sprNum1 = new Sprite { name = "num1" };
			c.sprNum2 = new Sprite { name = "num2" };
			c.number = Play.Make("Number", 0, 2.5f, typeof(SpriteRenderer));
			c.number.GetComponent<SpriteRenderer>().sprite = c.sprNum0;
			c.katridj = Item("Katridj", 2, 0.5f);
			card = Item("Card", 1, 0.5f);
			On("Lock", 2.2f, 2.2f, c, "cardToLock", true);
			c.card2 = Off(Play.Make("Card2", 2.2f, 2.2f));
			c.man = Play.Make("Man", -1, 0);
			c.beepAudio = c.listAudio = c.xeroxAudio = Audio();
		});
		Play.Tap(bag);
		Play.Run(0.7f);
		Play.Tap(c.katridj);
		Play.Tap(card);
		Play.Drag(card, new Vector3(2.2f, 2.2f));
		Assert.False(c.card2.activeSelf);
		Play.Drag(c.katridj, new Vector3(0, 1.5f));
		Assert.Equal("num2", c.number.GetComponent<SpriteRenderer>().sprite.name);
		Play.Drag(lists[0], new Vector3(0, 1.5f));
		Play.Drag(lists[1], new Vector3(0, 1.5f));
		Assert.Equal("num0", c.number.GetComponent<SpriteRenderer>().sprite.name);
		Play.Run(5f);
		Play.Drag(card, new Vector3(2.2f, 2.2f));
		Assert.True(c.card2.activeSelf);
		Play.Run(3.1f);
		Assert.True(exit.isOpen);
	}

	[Fact]
	public void Level057_RowsTappedUntilTheImageIsWhole () {
		Level057Controller c = null;
		Exit exit = null;
		GameObject[] img = new GameObject[3];
		Play.Scene(() => {
			exit = Play.Door();
			c = Level<Level057Controller>();
			c.arrImages = img;
			float[] x = { 0.96f, 0.96f, 0, 0, 0.96f, 0 }, y = { 0, -0.96f, -0.96f, 0, 0, -0.96f };
			for (int i = 0; i < 3; i++) {
				img[i] = Play.Make("img" + i, x[i], y[i], typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(Level057Image)).Under(c.gameObject);
				img[i].GetComponent<SpriteRenderer>().sortingOrder = 1;
				Off(Play.Make("collider", x[i], y[i], typeof(CircleCollider2D), typeof(Level057Collider))).Under(img[i]);
				Play.Make("img" + i + "colz", x[i + 3], y[i + 3], typeof(CircleCollider2D)).Under(c.gameObject);
			}
			Play.Make("empty", 0, 0, typeof(BoxCollider2D)).Under(c.gameObject);
			for (int i = 0; i < 4; i++) {
				Play.Make("Border", i < 2 ? 2.88f * i - 0.96f : 0.48f, i < 2 ? -0.48f : 2.88f * i - 7.68f, typeof(BoxCollider2D)).GetComponent<BoxCollider2D>().size = i < 2 ? new Vector2(0.9f, 1.9f) : new Vector2(1.9f, 0.9f);
			}
			foreach (GameObject g in new[] { img[0], img[1], img[2], GameObject.Find("empty") }) {
				g.GetComponent<BoxCollider2D>().size = new Vector2(0.9f, 0.9f);
			}
			c.bigCollider = Off(Play.Make("bigKol", 0.48f, -0.48f, typeof(SpriteRenderer), typeof(BoxCollider2D)));
			c.bigCollider.GetComponent<SpriteRenderer>().sortingOrder = 5;
			c.bigCollider.GetComponent<BoxCollider2D>().size = new Vector2(2, 2);
			c.finishImage1 = Play.Make("Finish1", 0, -2);
			c.finishImage2 = Play.Make("Finish2", 1, -2);
			c.magicAudio = c.clickAudio = Audio();
		});
		GameObject first = img[0];
		Play.Tap(first);
		Play.Run(0.6f);
		Assert.True(first.GetComponent<Level057Image>().isTruePos);
		Play.Tap(first);
		Play.Run(0.6f);
		Assert.Equal(new Vector3(0.96f, 0), first.transform.position);
		Assert.False(first.GetComponent<Level057Image>().isTruePos);
		Play.Tap(first);
		Play.Run(0.6f);
		Play.Tap(img[1]);
		Play.Run(0.6f);
		Assert.Equal(new Vector3(0.96f, 0), img[1].transform.position);
		Play.Run(5f);
		Assert.True(exit.isOpen);
	}
}
