/*
 * Runs level tests that build each puzzle inside Scene and then drive it by taps, drags, swipes
 * and manual press, move and release. Several puzzles stay inactive until a reduced preview wired
 * to scaleMinigame is tapped; after the preview tap a 0.5 s wait lets the board open. Each test
 * also checks that a refused move leaves objects where they were. Box supplies the sized trigger
 * shapes that many scenes use as cells, walls and drop targets.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class Levels059_072Tests {
	/// <summary>
	/// Makes an object with a BoxCollider2D of size w by h. When a parent is given, it is returned
	/// parented under that object.
	/// </summary>
	static GameObject Box (string name, float x, float y, float w, float h, GameObject parent = null) {
		GameObject go = Make(name, x, y, typeof(BoxCollider2D));
		go.GetComponent<BoxCollider2D>().size = new Vector2(w, h);
		return parent == null ? go : go.Under(parent);
	}

	[Fact]
	public void Level059_SwipeBallsIntoHoles () {
		Level059Controller c = null;
		GameObject a = null, menu = null, preview = null;
		Exit exit = null;
		// A local function, so the level can be rebuilt from scratch for the second scenario; each
		// call reassigns the captured variables.
		void Build () => Scene(() => {
			exit = Door();
			menu = Make("Menu", 0, 0).Off();
			Make("Settings", 2.5f, 4.5f, typeof(Settings)).GetComponent<Settings>().menu = menu;
			c = Level<Level059Controller>("Board");
			c.moveDistance = 1;
			c.moveColliderDistance = 0.6f;
			c.desk1 = Make("Desk1", 0, 0).Under(c.gameObject).Off();
			c.swipeCollider = Box("SwipeCollider", 0, 0, 5, 5).Swipes(c, "swipeLeft", "swipeRight", "swipeTop", "swipeBottom").Off();
			preview = c.desk2 = Button("Desk2", 0, -3, c, "scaleMinigame").gameObject;
			preview.transform.localScale = Vector3.one * 0.3f;
			GameObject Ball (float x, float y) {
				GameObject b = Box("ball", x, y, 0.8f, 0.8f, c.desk1);
				b.AddComponent<Level059Ball>();
				Make("centerCollider", x, y, typeof(BoxCollider2D)).Under(b).Off().transform.localScale = Vector3.one * 0.2f;
				return b;
			}
			// Balls start at (0, 0) and (1, -1). The cells are blueSquare (-2, 0), the holes
			// lunka1 (-1, 0) and lunka2 (-1, -1), and red_cell (1, 0).
			c.arrMoveObjects = new[] { a = Ball(0, 0), Ball(1, -1) };
			Box("blueSquare", -2, 0, 1, 1, c.desk1);
			Box("lunka1", -1, 0, 1, 1, c.desk1);
			Box("lunka2", -1, -1, 1, 1, c.desk1);
			Box("red_cell", 1, 0, 1, 1, c.desk1);
		});
		Build();
		Tap(preview);
		Run(0.5f);
		Assert.True(c.desk1.activeSelf && c.swipeCollider.activeSelf);
		// A right swipe carries ball a from (0, 0) onto red_cell. The ball shrinks to zero and the
		// settings menu appears, which is the losing outcome.
		Swipe(c.swipeCollider, 1, 0);
		Run(1);
		Assert.Equal(Vector3.zero, a.transform.localScale);
		Assert.True(menu.activeSelf);

		Build();
		Tap(preview);
		Run(0.5f);
		// After the first left swipe the swipe area stays active. After the second, ball a rests
		// in lunka1 at (-1, 0) and the door opens.
		Swipe(c.swipeCollider, -1, 0);
		Run(0.6f);
		Assert.True(c.swipeCollider.activeSelf);
		Swipe(c.swipeCollider, -1, 0);
		Run(3.7f);
		Assert.Equal(new Vector3(-1, 0, 0), a.transform.localPosition);
		Assert.True(exit.isOpen);
	}

	[Fact]
	public void Level060_DragPointSoTheLineCoversEveryCircle () {
		Level060Controller c = null;
		GameObject point = null, preview = null;
		Level060Circles[] circles = null;
		// Two distinct Sprite instances, compared by reference with Assert.Same.
		Sprite pink = new Sprite(), green = new Sprite();
		Exit exit = null;
		Scene(() => {
			exit = Door();
			c = Level<Level060Controller>("Board");
			GameObject board = c.gameObject;
			c.screenCollider = Make("ScreenCollider", 0, 0).Off();
			preview = c.deskMini = Button("DeskMini", 0, -3, c, "scaleMinigame").gameObject;
			point = Make("Point", 0, 0, typeof(SpriteRenderer), typeof(CircleCollider2D), typeof(DragListener), typeof(Level060Point)).Under(board);
			point.transform.localScale = Vector3.one * 0.4f;
			point.GetComponent<SpriteRenderer>().sortingOrder = 1;
			// The line runs from the point at (0, 0) to (-2, 0).
			LineRenderer line = Make("line1", 0, 0, typeof(LineRenderer), typeof(PolygonCollider2D)).Under(board).GetComponent<LineRenderer>();
			line.positionCount = 2;
			line.SetPosition(0, point.transform.position);
			line.SetPosition(1, new Vector3(-2, 0, 0));
			point.GetComponent<Level060Point>().ln1 = line;
			// Circles sit at x = 1 and x = -1.
			circles = new[] { 1, -1 }.Select(x => {
				GameObject o = Make("circle", x, 0, typeof(SpriteRenderer), typeof(CircleCollider2D)).Under(board);
				o.transform.localScale = Vector3.one * 0.4f;
				o.GetComponent<SpriteRenderer>().sprite = pink;
				return o.AddComponent<Level060Circles>().Set("sprPink", pink).Set("sprGreen", green);
			}).ToArray();
			c.arrCircles = circles.Select(o => o.gameObject).ToArray();
			board.Off();
		});
		Tap(preview);
		Run(0.5f);
		// The starting line (0, 0) to (-2, 0) passes through the circle at -1 but not through the
		// one at 1.
		Assert.True(circles[1].isCollised && !circles[0].isCollised);
		Drag(point, new Vector3(2, 0.6f, 0));
		Assert.False(circles[0].isCollised || c.screenCollider.activeSelf);
		// With the point at (-2, 1) the line runs from (-2, 1) to (-2, 0) and misses both circles;
		// circle 1 goes back to the pink sprite.
		Drag(point, new Vector3(-2, 1, 0));
		Assert.False(circles[1].isCollised);
		Assert.Same(pink, circles[1].GetComponent<SpriteRenderer>().sprite);
		Assert.False(c.screenCollider.activeSelf);
		// With the point at (2, 0) the line spans x = -2 to 2 along y = 0 and crosses both
		// circles. That turns them green and shows screenCollider.
		Drag(point, new Vector3(2, 0, 0));
		Assert.True(c.screenCollider.activeSelf);
		Assert.Same(green, circles[0].GetComponent<SpriteRenderer>().sprite);
		Run(3.3f);
		Assert.True(exit.isOpen);
	}

	[Fact]
	public void Level061_SwipePlateNextToItsTwin () {
		Level061Controller c = null;
		GameObject preview = null;
		Level061Plate p1 = null;
		Exit exit = null;
		Scene(() => {
			exit = Door();
			c = Level<Level061Controller>("Board");
			GameObject board = c.gameObject;
			c.timeToBottom = 0.5f;
			c.bigCollider = Make("BigCollider", 0, 0).Off();
			preview = c.deskMini = Button("DeskMini", 0, -3, c, "scaleMinigame").gameObject;
			GameObject Plate (string name, float x, float y) {
				GameObject p = Box(name + x, x, y, 0.5f, 0.5f, board);
				p.GetComponent<BoxCollider2D>().isTrigger = true;
				p.AddComponent<Rigidbody2D>().isKinematic = true;
				p.Swipes(p.AddComponent<Level061Plate>(), "swipeLeft", "swipeRight", null, null);
				Box("collider", x, y, 0.5f, 0.5f, p).AddComponent<Level061Collider>();
				Box("miniCollider", x, y, 1.4f, 0.4f, p).Off();
				return p;
			}
			// Two rows on a floor: A falls past the gap beside its twin, then B drops beside its own.
			c.arrPlates = new[] { Plate("PlateA_", 0, 0.51f), Plate("PlateA_", 1.02f, 0), Plate("PlateB_", 1.02f, 0.9f), Plate("PlateB_", 1.53f, 0) };
			p1 = c.arrPlates[0].GetComponent<Level061Plate>();
			// ButtonL is a wall left of the first plate, and Floor spans all the columns at y =
			// -0.5.
			Box("ButtonL", -0.51f, 0.25f, 0.5f, 1, board);
			Box("Button0", 0, 0, 0.5f, 0.5f, board);
			Box("Floor", 0.77f, -0.5f, 3, 0.5f, board);
			board.Off();
		});
		Tap(preview);
		Run(0.5f);
		// The left swipe is blocked by ButtonL. bigCollider blocks input briefly, is gone after
		// 0.3 s, and p1 stays at x = 0 undeleted.
		Swipe(p1.gameObject, -1, 0);
		Assert.True(c.bigCollider.activeSelf);
		Run(0.3f);
		Assert.False(c.bigCollider.activeSelf);
		Assert.Equal(0, p1.transform.position.x);
		Assert.False(p1.isDeleted);
		// After the right swipe p1 ends at (0.51, 0) beside its twin, and plate B from (1.02, 0.9)
		// is at (1.02, 0.5). After 1.5 s all four plates are marked deleted.
		Swipe(p1.gameObject, 1, 0);
		Run(0.7f);
		Assert.Equal(new Vector3(0.51f, 0, 0), p1.transform.position);
		Assert.Equal(new Vector3(1.02f, 0.5f, 0), c.arrPlates[2].transform.position);
		Run(1.5f);
		Assert.True(c.arrPlates.All(p => p.GetComponent<Level061Plate>().isDeleted));
		Run(3.2f);
		Assert.True(exit.isOpen);
	}

	[Fact]
	public void Level064_GlovesBlockThePipeTowelDriesThePuddle () {
		Level064Controller c = null;
		GameObject scissors = null, gloves = null, pipe = null, towel = null;
		Vector3 puddle = new Vector3(-1, -2, 0);
		Exit exit = null;
		Scene(() => {
			exit = Door();
			Bag(2);
			c = Level<Level064Controller>();
			scissors = Item("Scissors", 2, -2);
			gloves = c.gloves = Button("Gloves", -2, 1, c, "scissorsToGloves", scissors).gameObject;
			c.glovesPart = Item("GlovesPart", -2, 2.2f).Under(gloves);
			// The glove part can't be picked up by a tap, so it only becomes usable once the
			// scissors cut the gloves.
			c.glovesPart.GetComponent<Entity>().clickToPickUp = false;
			pipe = Button("Pipe", 0, 2, c, "glovesPartToPipe", c.glovesPart).gameObject;
			c.glovesInPipe = Make("GlovesInPipe", 0, 2).Off();
			c.rain = Make("Rain", 0, 1);
			towel = c.towel = Make("Towel", 2, 0, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(AudioSource), typeof(DragListener), typeof(Level064Towel));
			// The towel's collider starts disabled.
			towel.GetComponent<BoxCollider2D>().enabled = false;
			towel.GetComponent<Level064Towel>().water = Make("Water", puddle.x, puddle.y);
			Make("Puddle", puddle.x, puddle.y, typeof(BoxCollider2D));
		});
		GameObject water = towel.GetComponent<Level064Towel>().water;
		// While it is still raining, the towel snaps back to (2, 0) and the water keeps scale 1.
		Drag(towel, puddle);
		Assert.Equal(new Vector3(2, 0, 0), towel.transform.position);
		Assert.Equal(Vector3.one, water.transform.localScale);
		Tap(scissors);
		Drag(scissors, gloves.transform.position);
		Assert.False(gloves.activeSelf);
		Drag(c.glovesPart, pipe.transform.position);
		Assert.False(c.rain.activeSelf);
		// Three wipes with 0.5 s each take the water scale from 1 to 0.125, one eighth. After a
		// further 1.6 s the water is gone and the door is open.
		for (int i = 0; i < 3; i++) {
			Drag(towel, puddle);
			Run(0.5f);
		}
		Assert.Equal(0.125f, water.transform.localScale.x, 3);
		Run(1.6f);
		Assert.False(water.activeSelf);
		Assert.True(exit.isOpen);
	}

	[Fact]
	public void Level065_MoveTheJacketOffTheKey () {
		Level065Jacket j = null;
		GameObject key = null, doorlock = null;
		Exit exit = null;
		Scene(() => {
			exit = Door();
			Bag(2);
			Make("Items", 0, 0, typeof(AudioSource));
			key = Item("key", 0, -0.3f);
			key.transform.localScale = Vector3.one * 0.5f;
			j = Make("Jacket", 0, 0, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(AudioSource), typeof(DragListener), typeof(Level065Jacket)).GetComponent<Level065Jacket>();
			j.transform.localScale = new Vector3(1.5f, 2, 1);
			j.GetComponent<SpriteRenderer>().sortingOrder = 6;
			// lockX is set on the jacket's DragListener.
			j.GetComponent<DragListener>().lockX = true;
			j.clickAudio = j.GetComponent<AudioSource>();
			j.doorlock = doorlock = Button("Doorlock", 0, 3, j, "openDoor", key).gameObject;
		});
		// A straight upward drag of 0.5 returns the jacket to the origin, and the key still can't
		// be picked up.
		Drag(j.gameObject, new Vector3(0, 0.5f, 0));
		Run(0.2f);
		Assert.Equal(Vector3.zero, j.transform.position);
		Assert.True(j.GetComponent<DragListener>().lockX);
		Assert.False(key.GetComponent<Entity>().clickToPickUp);
		// Dragged to (2, 2), the jacket ends at (2, -1.8): x follows the finger but y does not.
		// The key is then free to pick up.
		Drag(j.gameObject, new Vector3(2, 2, 0));
		Run(0.4f);
		Assert.Equal(new Vector3(2, -1.8f, 0), j.transform.position);
		Tap(key);
		Drag(key, doorlock.transform.position);
		Assert.False(doorlock.activeSelf);
		Run(1.1f);
		Assert.True(exit.isOpen);
	}

	[Fact]
	public void Level067_SwapTilesOntoTheirSlots () {
		Level067Controller c = null;
		GameObject preview = null, tile = null;
		Exit exit = null;
		Scene(() => {
			exit = Door();
			c = Level<Level067Controller>("Desk");
			GameObject desk = c.gameObject;
			c.screenCollider = Make("ScreenCollider", 0, 0).Off();
			preview = c.deskMini = Button("DeskMini", 0, -3, c, "scaleMinigame").gameObject;
			// "01img" starts at x = 1 and "02img" at x = -1 (1 - 2i), each on the other's slot:
			// 01slot is at -1 and 02slot at 1.
			c.arrImages = new[] { "01img", "02img" }.Select((n, i) => Make(n, 1 - 2 * i, 0, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(DragListener), typeof(Level067Image)).Under(desk)).ToArray();
			tile = c.arrImages[0];
			Box("01slot", -1, 0, 1, 1, desk);
			Box("02slot", 1, 0, 1, 1, desk);
			desk.Off();
		});
		Tap(preview);
		Run(0.5f);
		// Dropped on empty space, the tile returns to (1, 0).
		Drag(tile, new Vector3(0, -2, 0));
		Run(0.4f);
		Assert.Equal(new Vector3(1, 0, 0), tile.transform.position);
		Assert.False(c.screenCollider.activeSelf);
		// Dropped on its slot, the tile trades places with the other image, which moves to (1, 0);
		// with both placed, screenCollider appears.
		Drag(tile, new Vector3(-1, 0, 0));
		Run(0.4f);
		Assert.Equal(new Vector3(1, 0, 0), c.arrImages[1].transform.position);
		Assert.True(c.screenCollider.activeSelf);
		Run(3.3f);
		Assert.True(exit.isOpen);
	}

	[Fact]
	public void Level068_CanePillowAndCageRevealTheClues () {
		Level068Controller c = null;
		Level068Trost cane = null;
		GameObject pillow = null, cage = null, pass2 = null;
		Scene(() => {
			c = Level<Level068Controller>("Room");
			// An inactive button wired to clickToPass with no item.
			c.passCollider = Button("PassCollider", 0, 0, c, "clickToPass", null, (object)null).gameObject.Off();
			c.paint = Button("Paint", 1.5f, 2, c, "paintToBottom").gameObject;
			pillow = Box("Pillow", 1.5f, -3, 1, 1);
			cage = Box("Cage", -2, 0, 1, 1);
			pass2 = Make("Pass2", 1.5f, -3, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(TouchListener));
			pass2.GetComponent<TouchListener>().Wire(c, "clickToPass", pass2);
			cane = Make("Cane", -2, -3, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(AudioSource), typeof(DragListener), typeof(Level068Trost)).GetComponent<Level068Trost>();
			cane.clickAudio = cane.breakAudio = cane.GetComponent<AudioSource>();
			cane.pass2 = pass2;
			cane.feathers = Make("Feathers", 1.5f, -3).Off();
			// Feathers start inactive at scale zero.
			cane.feathers.transform.localScale = Vector3.zero;
		});
		// Tapping the painting lowers it to y = -0.35.
		Tap(c.paint);
		Run(0.6f);
		Assert.Equal(-0.35f, c.paint.transform.position.y, 3);
		// Dropped on empty space, the cane returns to (-2, -3) and the pillow is untouched.
		Drag(cane.gameObject, new Vector3(0, -1, 0));
		Run(0.3f);
		Assert.Equal(new Vector3(-2, -3, 0), cane.transform.position);
		Assert.True(pillow.activeSelf);
		// The cane hits the pillow, then the cage. Both disappear, the feathers show, and pass2
		// moves to (2, -1.55).
		Drag(cane.gameObject, pillow.transform.position);
		Run(0.3f);
		Drag(cane.gameObject, cage.transform.position);
		Run(1);
		Assert.False(pillow.activeSelf || cage.activeSelf);
		Assert.True(cane.feathers.activeSelf);
		Assert.Equal(new Vector3(2, -1.55f, 0), pass2.transform.position);
		// Tapping pass2 shows passCollider and brings pass2 to (0, 1, -1) at scale 1.
		Tap(pass2);
		Run(0.3f);
		Assert.True(c.passCollider.activeSelf);
		Assert.Equal(new Vector3(0, 1, -1), pass2.transform.position);
		Assert.Equal(Vector3.one, pass2.transform.localScale);
	}

	[Fact]
	public void Level069_GiveTheGentlemanWhatHeAsksFor () {
		Level069Controller c = null;
		GameObject man = null;
		GameObject[] items = null, asks = null;
		Exit exit = null;
		Scene(() => {
			exit = Door();
			c = Level<Level069Controller>("Room");
			man = c.man = Make("Gentleman", 0, 1.5f, typeof(BoxCollider2D), typeof(Level069Gentleman));
			GameObject Hidden (string n) => Make(n, 0, 1.5f).Off();
			c.headFet = Hidden("HeadFet");
			c.headScarf = Hidden("HeadScarf");
			c.trostHand = Hidden("TrostHand");
			// The request bubbles are in the same order as the items built below: hat, scarf,
			// cane.
			asks = new[] { c.fetHatInDialog = Hidden("FetHatInDialog"), c.scarfInDialog = Hidden("ScarfInDialog"), c.trostinDialog = Hidden("TrostInDialog") };
			c.arrObjInDialog = asks.ToList();
			items = new[] { "FetHat", "Scarf", "Cane_1" }.Select((n, i) => Make(n, 2 * i - 2, -3, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(DragListener), typeof(Level069Objects))).ToArray();
		});
		Run(0.6f);
		// Picks the item whose request bubble is active. If no bubble is active, FindIndex returns
		// -1 and the array index throws.
		Func<GameObject> asked = () => items[Array.FindIndex(asks, a => a.activeSelf)];
		GameObject wrong = items.First(i => i != asked());
		Vector3 home = wrong.transform.position;
		// An item that wasn't asked for returns home, and all three requests remain.
		Drag(wrong, man.transform.position);
		Run(0.4f);
		Assert.Equal(home, wrong.transform.position);
		Assert.Equal(3, c.arrObjInDialog.Count);
		// asked is evaluated again on each pass, so every drop answers whichever request is
		// showing at that moment.
		for (int i = 0; i < 3; i++) {
			Drag(asked(), man.transform.position);
			Run(0.4f);
		}
		Assert.True(c.headFet.activeSelf && c.headScarf.activeSelf && c.trostHand.activeSelf);
		Run(2);
		Assert.False(man.activeSelf);
		Assert.True(exit.isOpen);
	}

	[Fact]
	public void Level070_CarryTheRedButtonIntoTheBlueOne () {
		Level070BlackSqaure2 b = null;
		Exit exit = null;
		Scene(() => {
			exit = Door();
			GameObject items = Make("Items", 0, 0, typeof(AudioSource));
			b = Make("Square", 0, 0, typeof(BoxCollider2D), typeof(Level070BlackSqaure2)).Under(items).GetComponent<Level070BlackSqaure2>();
			b.magicAudio = b.swipeAudio = items.GetComponent<AudioSource>();
			b.swipeCollider = Box("SwipeCollider", 0, 0, 5, 5).Swipes(b, "swipeLeft", "swipeRight", "swipeTop", "swipeBottom");
			// The swipe area is moved to z = -1.
			b.swipeCollider.transform.position = new Vector3(0, 0, -1);
			b.collider = Make("Probe", 5, 5, typeof(BoxCollider2D), typeof(Level070Collider)).Under(items);
			b.collider.GetComponent<Level070Collider>().mainBlock = b.gameObject;
			// Each button is a 0.6 box with two thin children placed 0.6 to its right
			// ("colliders") and 0.6 to its left ("exit").
			GameObject Btn (string n, float x) {
				GameObject g = Box(n, x, 0, 0.6f, 0.6f, items);
				g.AddComponent<Level070Button>();
				Box("colliders", x + 0.6f, 0, 0.1f, 1, g);
				Box("exit", x - 0.6f, 0, 0.1f, 1, g);
				return g;
			}
			// The red button is at x = 1.25, the blue one at 2.5 and the wall at -1.25.
			b.buttonRed = Btn("button_red", 1.25f);
			b.buttonBlue = Btn("button_blue", 2.5f);
			Box("collider_wall", -1.25f, 0, 1, 1, items);
		});
		// A left swipe is blocked by the wall and the square stays at the origin.
		Swipe(b.swipeCollider, -1, 0);
		Run(0.5f);
		Assert.Equal(Vector3.zero, b.transform.position);
		// A right swipe makes the red button a child of the square, and the swipe area remains
		// active.
		Swipe(b.swipeCollider, 1, 0);
		Run(0.6f);
		Assert.Same(b.transform, b.buttonRed.transform.parent);
		Assert.True(b.swipeCollider.activeSelf);
		// A second right swipe sets the red button's bigButton to the blue button; the door opens
		// 3.1 s later.
		Swipe(b.swipeCollider, 1, 0);
		Run(0.5f);
		Assert.Same(b.buttonBlue, b.buttonRed.GetComponent<Level070Button>().bigButton);
		Run(3.1f);
		Assert.True(exit.isOpen);
	}

	[Fact]
	public void Level071_SlingshotDownsThePlaneForTheKey () {
		Level071Controller c = null;
		Level071Ball ball = null;
		GameObject sling = null, table = null, key = null;
		Exit exit = null;
		Scene(() => {
			exit = Door();
			Bag(2);
			c = Level<Level071Controller>();
			sling = Make("SlingShot", -2, -1.5f, typeof(BoxCollider2D), typeof(TouchListener));
			sling.GetComponent<TouchListener>().Wire(c, "clickToSling", sling);
			c.sling2 = Box("SlingShot_2", -2, -1.5f, 1, 1).Off();
			c.basket = Make("Basket", 1.5f, -3, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(DragListener));
			c.basket.GetComponent<SpriteRenderer>().sortingOrder = 1;
			c.basket.GetComponent<BoxCollider2D>().enabled = false;
			table = Make("table", 1.5f, -3, typeof(PolygonCollider2D));
			table.transform.localScale = new Vector3(2, 1, 1);
			c.hp = Make("Hp", 2, 0).Off();
			ball = Box("Ball", 1.5f, -3, 0.4f, 0.4f, c.basket).AddComponent<Level071Ball>();
			ball.gameObject.AddComponent<SpriteRenderer>().sortingOrder = 2;
			ball.gameObject.AddComponent<DragListener>().isTouch = false;
			ball.clickAudio = ball.breakAudio = ball.breakAudio2 = ball.gameObject.AddComponent<AudioSource>();
			ball.toolbar = Make("Toolbar", 2, 0).Off();
			ball.hp = c.hp;
			ball.basket = c.basket;
			ball.picture = Box("Picture", 2, 2, 1, 1);
			ball.key = key = Item("Key", -1, 0.5f);
			// The picture's and key's colliders start disabled.
			ball.picture.GetComponent<BoxCollider2D>().enabled = key.GetComponent<BoxCollider2D>().enabled = false;
			Box("Plane", -1, 0.5f, 1, 1);
			// The probe is placed at the basket's position and shares hp with the controller.
			Level071SlingCollider probe = Box("SlingCollider", 1.5f, -3, 0.4f, 0.4f).AddComponent<Level071SlingCollider>();
			probe.hp = c.hp;
			probe.ball = ball.gameObject;
			c.doorlock = Button("Doorlock", 0, 3, c, "openDoor", key).gameObject;
		});
		// After the slingshot is tapped, a drag from (1.9, -3.3) to (1.9, -1.3) is made by
		// position rather than on an object; afterwards the table's collider is disabled.
		Tap(sling);
		Drag(new Vector3(1.9f, -3.3f, 0), new Vector3(1.9f, -1.3f, 0));
		Assert.False(table.GetComponent<PolygonCollider2D>().enabled);
		Vector3 home = ball.transform.position;
		// Dropped away from the slingshot, the ball returns to where it started.
		Drag(ball.gameObject, new Vector3(0, -3, 0));
		Run(0.3f);
		Assert.Equal(home, ball.transform.position);
		// A manual press, move and release onto sling2. While the ball is held there the toolbar
		// and hp show; hp is moved to (2, 1.5) before release. The ball is gone 0.6 s after
		// release.
		Press(home);
		Move(c.sling2.transform.position);
		Run(0.1f);
		Assert.True(ball.toolbar.activeSelf && c.hp.activeSelf);
		c.hp.transform.position = new Vector3(2, 1.5f, 0);
		Release();
		Run(0.6f);
		Assert.False(ball.gameObject.activeSelf);
		Tap(key);
		Drag(key, c.doorlock.transform.position);
		Run(1.1f);
		Assert.True(exit.isOpen);
	}

	[Fact]
	public void Level072_ProtractorShowsTheAngle () {
		Level072Transporter t = null;
		Scene(() => {
			t = Make("Protractor", 0, -3, typeof(BoxCollider2D), typeof(DragListener), typeof(Level072Transporter)).GetComponent<Level072Transporter>();
			t.blackLine = Make("BlackLine", 0, 0).Off();
			t.angleText = Make("AngleText", 0, 4, typeof(UnityEngine.UI.Text)).GetComponent<UnityEngine.UI.Text>();
			// The tip sits 0.6 above the protractor's centre at (0, -3).
			Box("Tip", 0, -2.4f, 0.2f, 0.2f, t.gameObject).AddComponent<Level072Collider>();
			Box("Ruler", -1.5f, 1, 1, 1);
			Box("angle30", 1.5f, 1, 1, 1);
		});
		// At (-1.5, 0.4) the tip lands on Ruler at (-1.5, 1). No line appears and the protractor
		// returns to (0, -3).
		Drag(t.gameObject, new Vector3(-1.5f, 0.4f, 0));
		Assert.False(t.blackLine.activeSelf);
		Assert.Equal(new Vector3(0, -3, 0), t.transform.position);
		// At (1.5, 0.4) the tip lands on angle30 at (1.5, 1), showing the line and the text "30".
		Press(t.transform.position);
		Move(new Vector3(1.5f, 0.4f, 0));
		Run(0.1f);
		Assert.True(t.blackLine.activeSelf);
		Assert.Equal("30", t.angleText.text);
		// On release the protractor goes back to (0, -3) and the line hides, but the text stays
		// "30".
		Release();
		Run(0.1f);
		Assert.Equal(new Vector3(0, -3, 0), t.transform.position);
		Assert.False(t.blackLine.activeSelf);
		Assert.Equal("30", t.angleText.text);
	}
}
