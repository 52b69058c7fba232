/*
 * Drives the Level001 to Level011 controllers end to end. Each test builds a small scene inside
 * the Level<T> setup callback, assigning the controller's fields to objects made with Make,
 * Button, Item and the local helpers. It then replays player input with Tap, Drag, Swipe or
 * Press/Move/Release and advances time with Run or Host.Step. The static helpers at the top reach
 * objects by name, so every object must be created under the name that Tap and Use later ask for.
 * Most tests end by dropping the key on the lock and checking that the Exit reports itself open.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static Play;

public class Levels001_011Tests {
	/// <summary>
	/// Reads the isOpen flag of the object named Exit; solved levels are checked through it after
	/// the door's delay has been run.
	/// </summary>
	static bool Open { get { return G("Exit").GetComponent<Exit>().isOpen; } }

	// A button with a sprite that passes itself to the level's method.
	static GameObject Own (string n, float x, float y, MonoBehaviour c, string m) {
		// The listener gets the button object itself as its argument, so one handler such as
		// openCloseCrane can serve several buttons and learn which one was touched.
		GameObject go = Make(n, x, y, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(TouchListener));
		go.GetComponent<TouchListener>().Wire(c, m, go);
		return go;
	}

	/// <summary>
	/// Returns the Button helper's GameObject and forwards the optional item, for targets that act
	/// when that item is dropped on them, as Lock does with the key.
	/// </summary>
	static GameObject Btn (string n, float x, float y, MonoBehaviour c, string m, GameObject item = null) { return Button(n, x, y, c, m, item).gameObject; }

	/// <summary>
	/// Builds a bare object at the origin with the given components, for controller fields that are
	/// only shown, hidden or inspected.
	/// </summary>
	static GameObject Obj (string n, params Type[] t) { return Make(n, 0, 0, t); }

	static GameObject Hid (GameObject go) {
		// Adds a renderer and switches it off, so the object starts invisible without any change
		// to its collider.
		go.Add<SpriteRenderer>().enabled = false;
		return go;
	}

	static GameObject Shut (GameObject go) {
		// With its collider off the object stays visible, but taps and drops stop reaching it
		// unless something enables the collider again; Hits reads the same flag back.
		go.GetComponent<Collider2D>().enabled = false;
		return go;
	}

	static bool Hits (GameObject go) { return go.GetComponent<Collider2D>().enabled; }

	/// <summary>
	/// Every door in this file sits at (1.5, 3.2) and calls openDoor when the given key is dropped
	/// on it.
	/// </summary>
	static GameObject Lock (MonoBehaviour c, GameObject key) { return Btn("Doorlock", 1.5f, 3.2f, c, "openDoor", key); }

	static void Unlock () {
		// Picks the key up first so the drag onto the lock delivers it as an item; the 1.1 seconds
		// let the door finish opening before Open is read.
		Tap("Key");
		Use("Key", "Doorlock");
		Run(1.1f);
	}

	/// <summary>
	/// Looks an object up by its name, so Tap and Use depend on the names chosen in setup.
	/// </summary>
	static GameObject G (string n) { return GameObject.Find(n); }

	static void Tap (params string[] names) {
		foreach (string n in names) {
			// Taps in argument order, which is how the multi-step sequences such as the sink's
			// stopper and taps are replayed.
			Play.Tap(G(n));
		}
	}

	/// <summary>
	/// Drops the item on the target's current world position rather than handing the target to the
	/// drag.
	/// </summary>
	static void Use (string item, string target) { Drag(G(item), G(target).transform.position); }

	[Fact]
	public void Level001_HotTapAloneSteamsTheDigitsAndTheFanClearsIt () {
		// Builds the sink minigame (two taps, a hidden stopper, two water layers) under one parent
		// that starts off; the rope, fan, steam and digits live outside it.
		Level001Controller c = Level<Level001Controller>(c => {
			GameObject m = c.minigame = Obj("Minigame");
			Own("CraneHot", -1, 1, c, "openCloseCrane").Under(m);
			Own("CraneCold", 1, 1, c, "openCloseCrane").Under(m);
			c.stoper = Hid(Btn("Stoper", 0, -1, c, "showStopper").Under(m));
			c.water = Obj("Water").Under(m).Off();
			c.water2 = Obj("Water2").Under(m).Off();
			m.Off();
			Btn("Sink", -2, -2, c, "showMinigame");
			// Only the fourth swipe slot, the downward one, is wired, so the test's (0, -1) swipe
			// is the one that reaches swipeRope.
			c.rope = Make("Rope", 2, 2, typeof(BoxCollider2D)).Swipes(c, null, null, null, "swipeRope");
			c.rope.Add<AudioSource>();
			c.fan = Obj("Fan", typeof(Animator), typeof(AudioSource));
			c.par = Obj("Par").Off();
			c.parBig = Obj("ParBig").Off();
			c.numbers = Obj("Numbers").Off();
			c.digitalLock = Obj("DigitalLock");
			c.steam1 = Obj("Steam1", typeof(SpriteRenderer));
			c.steam2 = Obj("Steam2", typeof(SpriteRenderer));
		});
		// With the stopper in and both taps open, three seconds must not raise the steam.
		Tap("Sink", "Stoper", "CraneCold", "CraneHot");
		Run(3);
		Assert.False(c.par.activeSelf);
		// A second tap on the cold tap toggles it off and leaves the hot tap running alone; 2.6
		// seconds later the digits are showing and the minigame has closed.
		Tap("CraneCold");
		Run(2.6f);
		Assert.True(c.numbers.activeSelf && !c.minigame.activeSelf);
		Swipe(c.rope, 0, -1);
		Run(3.7f);
		// After the rope pull and 3.7 seconds of fan, both steam sprites must have faded to a
		// combined alpha of 0, to three decimals.
		Assert.Equal(0, c.steam1.GetComponent<SpriteRenderer>().color.a + c.steam2.GetComponent<SpriteRenderer>().color.a, 3);
	}

	[Fact]
	public void Level002_TapsPlungerShowerTwoPoursThenTheKeyUnderTheMat () {
		Level002Controller c = Level<Level002Controller>(c => {
			Bag(2);
			GameObject m = c.minigame = Obj("Minigame");
			Own("CraneHot", -1, 1, c, "openCloseCrane").Under(m);
			Own("CraneCold", 1, 1, c, "openCloseCrane").Under(m);
			Btn("MiniSink", 0, -1, c, "plungerToRakovina", Item("Plunger", 2, 0.8f)).Under(m);
			c.waterFromCrane = Obj("WaterFromCrane").Under(m);
			c.waterInRakovina = Obj("WaterInRakovina").Under(m);
			m.Off();
			c.waterFromRakovinaInBottom = Obj("WaterInBottom");
			c.waterFromDush = Obj("WaterFromDush");
			Btn("rakovinaCol", -2, 2, c, "showMinigame");
			Own("Kran", 2, 2, c, "clickToKran").Add<AudioSource>();
			c.waterBottom = Make("water_bottom", 0, -2, typeof(BoxCollider2D));
			// The mat covers the key at the same spot (2, -1); its drag listener has isTouch off
			// and its sorting order is raised to 6.
			GameObject mat = Make("Kovrik", 2, -1, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(DragListener));
			mat.GetComponent<SpriteRenderer>().sortingOrder = 6;
			mat.GetComponent<DragListener>().isTouch = false;
			// The watering can's script is handed the floor water and the mat it works with.
			Level002WateringCan can = Make("Can", -2, -2, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(AudioSource), typeof(DragListener), typeof(Level002WateringCan)).GetComponent<Level002WateringCan>();
			can.water = Obj("CanWater").Under(can.gameObject).Off();
			can.bottom_water = c.waterBottom;
			can.kovrik = mat;
			c.doorlock = Lock(c, Item("Key", 2, -1));
		});
		Tap("Plunger", "rakovinaCol");
		// Dropping the plunger before the taps are opened must be refused: the plunger is still
		// found and the floor water still shows.
		Use("Plunger", "MiniSink");
		Assert.True(G("Plunger") && c.waterFromRakovinaInBottom.activeSelf);
		Tap("CraneHot", "CraneCold");
		Use("Plunger", "MiniSink");
		Run(2.3f);
		// Three taps on Kran, 0.6 seconds apart, come before the can is used.
		for (int i = 0; i < 3; i++) {
			Tap("Kran");
			Run(0.6f);
		}
		// Each pour presses on the can, drags it over the floor water and on to the sink collider,
		// then releases; two pours are needed.
		for (int i = 0; i < 2; i++) {
			Press(G("Can").transform.position);
			Move(c.waterBottom.transform.position);
			Move(G("rakovinaCol").transform.position);
			Release();
			Run(1);
		}
		// Moving the mat aside uncovers the key for Unlock.
		Drag(G("Kovrik"), new Vector3(0, 1));
		Unlock();
		Assert.True(Open);
	}

	[Fact]
	public void Level003_ShakeTheUrnWithTheLightOnForTheKey () {
		Level003Controller c = Level<Level003Controller>(c => {
			Bag(1);
			c.lightTop = Obj("LightTop").Off();
			c.blackPoint = Obj("BlackPoint");
			c.viklLight = Obj("ViklLight", typeof(SpriteRenderer));
			Own("Vikl", -2, 2, c, "enableLight").Add<AudioSource>();
			c.urna = Obj("Urna", typeof(ShakeListener));
			c.urna.GetComponent<ShakeListener>().Wire(c, "rotateUrna");
			c.key = Shut(Item("Key", 1, -1)).Off();
			c.key.GetComponent<Entity>().Wire(c, "clickToKey");
			c.key.Add<Animator>().enabled = false;
			c.key.Add<AudioSource>();
			c.doorlock = Lock(c, c.key);
			// A single object serves all four help fields.
			c.help1 = c.help2 = c.help3 = c.help4 = Obj("Help").Off();
			c.vopros = Obj("Vopros");
		});
		// One frame of sideways acceleration counts as a shake; it is reset before the second of
		// time runs, so only that frame registers.
		Action shake = () => {
			Input.acceleration = new Vector3(3, 0, 0);
			Host.Step();
			Input.acceleration = Vector3.zero;
			Run(1);
		};
		shake();
		// Shaking with the light off must leave the key hidden.
		Assert.False(c.key.activeSelf);
		// With the light switched on, the same shake makes the key available for Unlock.
		Tap("Vikl");
		shake();
		Unlock();
		Assert.True(Open);
	}

	[Fact]
	public void Level004_WcTowelThenPaperInTheRunningSinkFreesTheKey () {
		Level004Controller c = Level<Level004Controller>(c => {
			Bag(3);
			// The toilet takes two items through two listeners, the glove and the plunger.
			GameObject wc = Btn("Wc", -2, 2, c, "gloveToWc", Item("Glove", 2, 2.5f));
			wc.Listener(c, "vantuzToWc", Item("Plunger", 2.5f, -0.5f));
			c.waterFromWc = Obj("WcWater");
			c.paper = Item("Paper", -1, 2).Off();
			c.paper.GetComponent<Entity>().Wire(c, "clickToPaper");
			c.paper.Add<Animator>();
			// The towel starts with its collider off; its script is given the puddle it is dragged
			// onto.
			c.towel = Shut(Make("Towel", 0, 1, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(AudioSource), typeof(DragListener), typeof(Level004Polotence)));
			c.towel.GetComponent<Level004Polotence>().water = Make("Puddle", 1.5f, -2, typeof(BoxCollider2D));
			Btn("Sink", 2, 1, c, "showMinigame");
			GameObject m = c.minigame = Obj("Minigame");
			Own("CraneHot", -1, 0, c, "openCloseCrane").Under(m);
			Btn("MiniSink", 0, -1, c, "paperToRakovina", c.paper).Under(m);
			c.waterFromKrane = Obj("WaterFromKrane").Under(m).Off();
			c.paperInRakovina = Obj("PaperInRakovina").Under(m).Off();
			c.key = Item("Key", 1, -1).Under(m).Off();
			// Tap-to-pick-up is turned off for this key, whose taps go to clickToKey through the
			// wiring.
			c.key.GetComponent<Entity>().Wire(c, "clickToKey").clickToPickUp = false;
			m.Off();
			c.doorlock = Lock(c, c.key);
		});
		Tap("Glove", "Plunger");
		// Plunger before glove is refused: the plunger stays and the toilet water still shows.
		Use("Plunger", "Wc");
		Assert.True(G("Plunger") && c.waterFromWc.activeSelf);
		Use("Glove", "Wc");
		Use("Plunger", "Wc");
		// Three towel wipes half a second apart, plus one more second, must remove the puddle so
		// the lookup by name returns null.
		for (int i = 0; i < 3; i++) {
			Use("Towel", "Puddle");
			Run(0.5f);
		}
		Run(1);
		Assert.Null(G("Puddle"));
		Tap("Paper", "Sink");
		Use("Paper", "MiniSink");
		// Opening the hot tap with the paper in the sink frees the key within half a second.
		Tap("CraneHot");
		Run(0.5f);
		Unlock();
		Assert.True(Open);
	}

	[Fact]
	public void Level005_NineGarmentsIntoTheirUrns () {
		// i 0 to 5 give Clothing_dirt1 to Clothing_dirt6 and i 6 to 8 give Clothing6 to Clothing8.
		Func<int, string> garment = i => i < 6 ? "Clothing_dirt" + (i + 1) : "Clothing" + i;
		Level005Controller c = Level<Level005Controller>(c => {
			c.vikl = Btn("Vikl", 2.5f, 0.5f, c, "clickToVikl");
			c.light1 = Obj("Light").Off();
			c.dirt1 = Obj("Dirt1").Off();
			c.dirt2 = Obj("Dirt2").Off();
			c.lamp = Obj("Lamp");
			Obj("LampLight").Under(c.lamp).Off();
			c.rope1 = Obj("Rope1");
			c.rope2 = Obj("Rope2");
			// The names cross here: each garment's rightUrna is the object named urnLeft, where
			// the six dirty ones go, and leftUrna is the one named Urn, for the last three.
			GameObject dirty = Make("urnLeft", -2, 2, typeof(BoxCollider2D)), clean = Make("Urn", 2, 2, typeof(BoxCollider2D));
			for (int i = 0; i < 9; i++) {
				// Garments fill a 3 by 3 grid with x = i % 3 * 2 - 2 in {-2, 0, 2} and y = -1 - i
				// / 3 * 1.5 in {-1, -2.5, -4}.
				Level005Clothings g = Make(garment(i), i % 3 * 2 - 2, -1 - i / 3 * 1.5f, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(DragListener), typeof(Level005Clothings)).GetComponent<Level005Clothings>();
				g.leftUrna = clean;
				g.rightUrna = dirty;
			}
		});
		// Before the light is on, a dirty garment dropped on its urn is not counted and snaps
		// back: Clothing_dirt5 is i = 4, placed at x = 4 % 3 * 2 - 2 = 0 and y = -1 - 1 * 1.5 =
		// -2.5.
		Use("Clothing_dirt5", "urnLeft");
		Run(0.6f);
		Assert.Equal(0, c.clothingCount);
		Assert.Equal(new Vector3(0, -2.5f, 0), G("Clothing_dirt5").transform.position);
		Tap("Vikl");
		for (int i = 0; i < 9; i++) {
			Use(garment(i), i < 6 ? "urnLeft" : "Urn");
		}
		Run(1.1f);
		// 1.1 seconds after the ninth garment, rope1 is hidden and the switch no longer takes
		// taps; two seconds later the door is open.
		Assert.False(c.rope1.activeSelf || Hits(c.vikl));
		Run(2);
		Assert.True(Open);
	}

	[Fact]
	public void Level006_RepeatTheLampSequence () {
		// Lamp i shows col[i], while square i is named col[(i + 2) % 6] at x = i - 2.5, so the
		// squares are laid out in another order: square 0 is light_bl at -2.5 and square 4 is
		// green at 1.5.
		string[] col = { "green", "purple", "light_bl", "yellow", "red", "blue" };
		Level006Controller c = Level<Level006Controller>(c => {
			c.errorAudio = Obj("Error", typeof(AudioSource)).GetComponent<AudioSource>();
			c.arrLamps = new GameObject[6];
			c.arrSquares = new GameObject[6];
			for (int i = 0; i < 6; i++) {
				c.arrLamps[i] = Obj("Lamp_" + col[i]);
				Obj("LightTopGrey").Under(c.arrLamps[i]).Off();
				c.arrSquares[i] = Shut(Own("Square_" + col[(i + 2) % 6], i - 2.5f, -1, c, "onSquareClick"));
				Obj("light").Under(c.arrSquares[i]).Off();
			}
			Btn("Button", 0, 0, c, "clickToButton");
		});
		Tap("Button");
		// 9.6 seconds cover the lamp display, after which the squares, which started without
		// working colliders, must accept taps.
		Run(9.6f);
		// Green then yellow is a wrong second step and plays the error sound.
		Tap("Square_green", "Square_yellow");
		Assert.True(c.errorAudio.isPlaying);
		// Tapping the squares in lamp order, green through blue, is the sequence expected to open
		// the door.
		Tap(Array.ConvertAll(col, s => "Square_" + s));
		Run(2.1f);
		Assert.True(Open);
	}

	[Fact]
	public void Level007_TheRadioStickShowsTheDigits () {
		Level007Controller c = Level<Level007Controller>(c => {
			GameObject m = c.minigame = Obj("Minigame");
			c.leftButton = Btn("Left", -2, -2, c, "leftButtonTouchUp").Under(m);
			c.rightButton = Btn("Right", 2, -2, c, "rightButtonTouchUp").Under(m);
			foreach (GameObject b in new[] { c.leftButton, c.rightButton }) {
				b.Add<SpriteRenderer>();
				// Each button also gets a touch-down handler named from its lower-cased name, so
				// Left maps to leftButtonTouchDown and Right to rightButtonTouchDown.
				b.GetComponent<TouchListener>().eventsDown.Add(new EventDelegate(c, b.name.ToLower() + "ButtonTouchDown"));
			}
			c.leftButtonPressed = c.rightButtonPressed = Obj("Pressed", typeof(SpriteRenderer));
			c.cifra = Obj("Cifra", typeof(UILabel)).Off();
			c.stick = Obj("Stick", typeof(BoxCollider2D), typeof(Level007StickCol)).Under(m);
			c.stick.GetComponent<BoxCollider2D>().size = new Vector2(0.02f, 0.5f);
			Level007StickCol s = c.stick.GetComponent<Level007StickCol>();
			s.cifra = c.cifra;
			s.wawe = Obj("Wawe", typeof(SpriteRenderer));
			s.audioRadio = c.clickAudio;
			// Two thin colliders mark where digits are found: for d = 4 the centre is 4 * 0.03 -
			// 0.02 = 0.10 and for d = 9 it is 0.25, each 0.04 wide against the 0.02-wide stick.
			foreach (int d in new[] { 4, 9 }) {
				Make("stickCol" + d, d * 0.03f - 0.02f, 0, typeof(BoxCollider2D)).Under(m).GetComponent<BoxCollider2D>().size = new Vector2(0.04f, 0.5f);
			}
			Btn("Close", 2, 2, c, "hideMiniGame").Under(m);
			m.Off();
			Btn("Radio", -2, 2, c, "showMiniGame");
			c.digitalLock = Btn("DigitalLock", 0, 3, c, "onOpenDoor");
		});
		Tap("Radio", "Left");
		Run(0.3f);
		// After a Left tap and 0.3 seconds the stick must sit at local x 0.
		Assert.Equal(0, c.stick.transform.localPosition.x);
		string digits = "";
		// Five Right taps, 0.3 seconds each; every reading appends the label text while the label
		// shows or a dash while it is hidden, and together they must read 4--9.
		for (int i = 0; i < 5; i++) {
			Tap("Right");
			Run(0.3f);
			digits += c.cifra.activeSelf ? c.cifra.GetComponent<UILabel>().text : "-";
		}
		Assert.Equal("4--9", digits);
		// Once the lock has been tapped after closing, tapping the radio must leave the minigame
		// closed.
		Tap("Close", "DigitalLock", "Radio");
		Assert.False(c.minigame.activeSelf);
	}

	[Fact]
	public void Level008_TheTapedPrintBrushedAndScannedOpensTheSafe () {
		Level008Controller c = Level<Level008Controller>(c => {
			Bag(3);
			c.knifeOnTable1 = Btn("KnifeOnTable", -1, 2, c, "clicToKnife");
			// The knife item starts with its renderer off.
			c.knifeOnTable2 = Hid(Item("Knife", -1, 1));
			Btn("Bear", 0, 2, c, "showBearGame");
			GameObject m = c.miniGameBear = Obj("MiniGameBear");
			c.bear = Btn("BearMini", 0, -1, c, "knifeToBear", c.knifeOnTable2).Under(m);
			c.sawdustBear = Btn("SawdustBear", 1, -1, c, "clickToSawdust").Under(m).Off();
			Btn("CloseBear", 2, -2, c, "hideBearGame").Under(m);
			m.Off();
			c.sawdust = Hid(Item("Opilki", 2, 1));
			Btn("Wineglass", -2, 0, c, "scotchToWineglass", Item("Scotch", 2.5f, -1));
			c.scotchInWineglass = Btn("ScotchInWineglass", -2, -1, c, "clickToScotch").Off();
			c.scotchInTable = Btn("ScotchInTable", -1, -2.5f, c, "sawdustToScotch", c.sawdust).Off();
			c.scotchInTable.Add<AudioSource>();
			c.sawdustInSkotch = Make("Sawdust", -1, -2.5f, typeof(SpriteRenderer), typeof(BoxCollider2D)).Off();
			c.markToSafe = Obj("Mark").Off();
			c.scotchInTable2 = Hid(Item("Tape", 1, -2.5f));
			Obj("MarkToSafe").Under(c.scotchInTable2).Off();
			Level008Kist brush = Make("Brush", 2.5f, 0, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(AudioSource), typeof(DragListener), typeof(Level008Kist)).GetComponent<Level008Kist>();
			// The print the brush uncovers is a separate button, off at first, that calls
			// clickToScotchInTable and draws at sorting order 1.
			brush.scotchInTable = Btn("Print", -1, -2.5f, c, "clickToScotchInTable").Off();
			brush.scotchInTable.Add<SpriteRenderer>().sortingOrder = 1;
			Btn("Scaner", -2, 3, c, "scotchToScaner", c.scotchInTable2);
			c.scaner = Obj("ScanerLight").Off();
			c.scotchInScaner = Obj("ScotchInScaner").Off();
			c.seifCap = Obj("SeifCap");
			c.doorlock = Btn("Doorlock", 2, 3, c, "openDoor").Off();
		});
		Tap("KnifeOnTable", "Knife", "Bear");
		Use("Knife", "BearMini");
		Tap("SawdustBear", "CloseBear", "Opilki", "Scotch");
		Use("Scotch", "Wineglass");
		Tap("ScotchInWineglass");
		Use("Opilki", "ScotchInTable");
		// The print is checked absent before each of the three brushings, so it may appear only
		// after the third.
		for (int i = 0; i < 3; i++) {
			Assert.Null(G("Print"));
			Use("Brush", "Sawdust");
			Run(0.4f);
		}
		Tap("Print", "Tape");
		Use("Tape", "Scaner");
		// 4.6 seconds cover the scan before the lock, which started off, is tapped.
		Run(4.6f);
		Tap("Doorlock");
		Run(1.1f);
		Assert.True(Open);
	}

	[Fact]
	public void Level009_RemoteBatteriesThenTheTapedMagnetCarFetchesTheKey () {
		Level009Controller c = Level<Level009Controller>(c => {
			Bag(3);
			Btn("Remote", -2, 2, c, "showMinigame");
			GameObject otvertka = Item("Otvertka", 2, 2), batteries = Item("Batteries", 2, 1);
			GameObject m = c.minigame = Obj("Minigame");
			c.arrBolts = new[] { Obj("Bolt1").Under(m), Obj("Bolt2").Under(m) };
			c.remoteCap = Btn("RemoteCap", -1, -1.5f, c, "otvertkaToBolt", otvertka).Under(m);
			Btn("RemoteBody", 1, -1.5f, c, "bateriesToRemote", batteries).Under(m);
			c.magnit = Item("Magnit", 0, -2.5f).Under(m);
			// The magnet is not picked up by a tap; its taps go to clickToMagnit.
			c.magnit.GetComponent<Entity>().Wire(c, "clickToMagnit").clickToPickUp = false;
			c.bateriesInRemote = Obj("BateriesInRemote").Under(m).Off();
			c.light = Obj("Light", typeof(SpriteRenderer)).Under(m);
			m.Off();
			c.car = Btn("Car", 0, 1, c, "magnitToCar", c.magnit);
			c.car.Listener(c, "scotchToCar", Item("Scotch", 2, 0));
			c.car.Add<Animator>();
			c.car.Add<AudioSource>();
			Make("magnetCol", 0, 1.9f, typeof(BoxCollider2D)).Under(c.car);
			// MagnitInCar is a separate draggable object that knows the car; the test later drops
			// it on the car's magnetCol child.
			c.magnitInCar = Make("MagnitInCar", -1.05f, -1.3f, typeof(BoxCollider2D), typeof(DragListener), typeof(Level009Magnet)).Off();
			c.magnitInCar.GetComponent<Level009Magnet>().car = c.car;
			c.scotchInCar = Obj("ScotchInCar").Under(c.car).Off();
			c.doorlock = Lock(c, c.key = Item("Key", 2, -1).Off());
		});
		Tap("Otvertka", "Batteries", "Scotch", "Remote");
		Use("Batteries", "RemoteBody");
		// Batteries are refused while the cap is still screwed on.
		Assert.False(c.bateriesInRemote.activeSelf);
		Use("Otvertka", "RemoteCap");
		Tap("Magnit");
		Use("Batteries", "RemoteBody");
		Run(1.1f);
		Use("Magnit", "Car");
		Use("MagnitInCar", "magnetCol");
		Use("Scotch", "Car");
		Tap("Remote");
		// Tapping the remote must fire exactly one animator trigger on the car, goToKey.
		Assert.Equal(new[] { "goToKey" }, c.car.GetComponent<Animator>().triggers);
		c.key.SetActive(true); // as the car's "goToKey" clip does; the stand-in Animator plays no clips
		Unlock();
		Assert.True(Open);
	}

	[Fact]
	public void Level010_ThreeRoundsOfTheShownSquares () {
		Level010Controller c = Level<Level010Controller>(c => {
			c.errorAudio = Obj("Error", typeof(AudioSource)).GetComponent<AudioSource>();
			c.arrSquare = new GameObject[9];
			for (int i = 0; i < 9; i++) {
				// SqA to SqI fill a 3 by 3 grid with x = i % 3 * 1.5 - 1.5 and y = i / 3 * 1.5 -
				// 2, so SqE (i = 4) sits at (0, -0.5).
				c.arrSquare[i] = Make("Sq" + (char)('A' + i), i % 3 * 1.5f - 1.5f, i / 3 * 1.5f - 2, typeof(SpriteRenderer), typeof(PolygonCollider2D), typeof(TouchListener));
				c.arrSquare[i].GetComponent<TouchListener>().Wire(c, "clickToSquare", c.arrSquare[i]);
				// Every square starts invisible and untappable; the controller shows them and then
				// enables them for input.
				Shut(Hid(c.arrSquare[i]));
			}
			c.arrLights = new[] { Obj("L1", typeof(SpriteRenderer)), Obj("L2", typeof(SpriteRenderer)), Obj("L3", typeof(SpriteRenderer)) };
		});
		// Steps frame by frame, at most 2000 frames, until square 0 takes taps, recording each
		// square the first time its renderer is on, so the list keeps the order they were shown
		// in.
		Func<List<GameObject>> watch = () => {
			List<GameObject> seen = new List<GameObject>();
			for (int f = 0; f < 2000 && !Hits(c.arrSquare[0]); f++) {
				Host.Step();
				seen.AddRange(Array.FindAll(c.arrSquare, s => s.GetComponent<SpriteRenderer>().enabled && !seen.Contains(s)));
			}
			return seen;
		};
		List<GameObject> shown = watch();
		// Tapping any square other than the first one shown is a mistake and plays the error
		// sound.
		Play.Tap(Array.Find(c.arrSquare, s => s != shown[0]));
		Assert.True(c.errorAudio.isPlaying);
		for (int round = 0; round < 3; round++) {
			Run(1.1f);
			shown = watch();
			// After the mistake, the three rounds show 4, 6 and 8 squares, and each round is
			// answered by tapping them in the order seen.
			Assert.Equal(4 + 2 * round, shown.Count);
			shown.ForEach(Play.Tap);
		}
		Run(1.1f);
		Assert.True(Open);
	}

	[Fact]
	public void Level011_EachPictureSlidesAside () {
		Level<Level011Controller>(c => {
			for (int i = 1; i <= 4; i++) {
				// The pictures stack down the centre, from i = 1 at y 1.5 to i = 4 at y -3.
				Own("Picture0" + i, 0, 3 - i * 1.5f, c, "clickToPaint");
			}
		});
		Tap("Picture01", "Picture02", "Picture03", "Picture04");
		Run(0.3f);
		Tap("Picture02");
		Run(0.3f);
		// After the second tap on Picture02, pictures 1 and 4 must end at x -3 and pictures 2 and
		// 3 at x 3.
		Assert.Equal(new[] { -3f, 3, 3, -3 }, Array.ConvertAll(new[] { 1, 2, 3, 4 }, i => G("Picture0" + i).transform.position.x));
	}
}
