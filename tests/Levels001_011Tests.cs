using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class Levels001_011Tests {
	static GameObject Btn (string n, float x, float y, MonoBehaviour c, string m, bool self = false, bool tap = true) {
		GameObject go = Play.Make(n, x, y, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(TouchListener));
		go.GetComponent<TouchListener>().isTouch = tap;
		go.GetComponent<TouchListener>().Wire(c, m, self ? new object[] { go } : new object[0]);
		return go;
	}

	static GameObject Off (GameObject go, GameObject parent = null) {
		if (parent) {
			go.Under(parent);
		}
		go.SetActive(false);
		return go;
	}

	static GameObject Item (string n, float x, float y, MonoBehaviour c = null, string m = null) {
		GameObject go = Play.Make(n, x, y, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(Entity));
		go.GetComponent<SpriteRenderer>().sortingOrder = 5;
		if (m != null) {
			go.GetComponent<Entity>().Wire(c, m);
		}
		return go;
	}

	static void Bag (int n) {
		Inventory inv = Play.Make("Inventory", 0, -4.5f, typeof(Inventory)).GetComponent<Inventory>();
		inv.getEntity = new InventorySlot[n];
		for (int i = 0; i < n; i++) {
			inv.getEntity[i] = Play.Make("Slot", i - 2.5f, -4.5f, typeof(InventorySlot)).Under(inv.gameObject).GetComponent<InventorySlot>();
		}
	}

	static GameObject G (string n) {
		return GameObject.Find(n);
	}

	static void Tap (string n) {
		Play.Tap(G(n));
	}

	static void Use (string item, string target) {
		Play.Drag(G(item), G(target).transform.position);
	}

	static T Ctl<T> (string name = "Level") where T : MonoBehaviour, new() {
		GameObject go = Play.Make(name, 0, -3.5f, typeof(AudioSource), typeof(T));
		foreach (System.Reflection.FieldInfo f in typeof(T).GetFields()) {
			if (f.FieldType == typeof(AudioSource)) {
				f.SetValue(go.GetComponent<T>(), go.GetComponent<AudioSource>());
			}
		}
		return go.GetComponent<T>();
	}

	[Fact]
	public void Level001_HotTapAloneSteamsTheNumbersThenTheFanClearsTheSteam () {
		Level001Controller c = null;
		Play.Scene(() => {
			c = Ctl<Level001Controller>();
			c.minigame = Play.Make("Minigame", 0, 0);
			Btn("CraneHot", -1, 1, c, "openCloseCrane", true).Under(c.minigame);
			Btn("CraneCold", 1, 1, c, "openCloseCrane", true).Under(c.minigame);
			c.stoper = Btn("Stoper", 0, -1, c, "showStopper").Under(c.minigame);
			c.stoper.GetComponent<SpriteRenderer>().enabled = false;
			c.water = Off(Play.Make("Water", 0, 0), c.minigame);
			c.water2 = Off(Play.Make("Water2", 0, -1), c.minigame);
			c.minigame.SetActive(false);
			Btn("Sink", -2, -2, c, "showMinigame");
			c.rope = Btn("Rope", 2, 2, c, "swipeRope");
			c.rope.Add<AudioSource>();
			c.fan = Play.Make("Fan", 2, 3, typeof(Animator), typeof(AudioSource));
			c.fan.GetComponent<Animator>().enabled = false;
			c.par = Off(Play.Make("Par", -2, 0));
			c.parBig = Off(Play.Make("ParBig", 0, 0));
			c.numbers = Off(Play.Make("Numbers", 0, 1));
			c.digitalLock = Play.Make("DigitalLock", 0, 3);
			c.steam1 = Play.Make("Steam1", -1, 0, typeof(SpriteRenderer));
			c.steam2 = Play.Make("Steam2", 1, 0, typeof(SpriteRenderer));
		});
		Tap("Sink");
		Tap("Stoper");
		Tap("CraneCold");
		Tap("CraneHot");
		Play.Run(3);
		Assert.False(c.par.activeSelf);
		Tap("CraneCold");
		Play.Run(2.6f);
		Assert.True(c.numbers.activeSelf && c.digitalLock.activeSelf);
		Assert.False(c.minigame.activeSelf);
		Tap("Sink");
		Assert.False(c.minigame.activeSelf);
		Tap("Rope");
		Play.Run(3.7f);
		Assert.True(c.fan.GetComponent<Animator>().enabled);
		Assert.Equal(0, c.steam1.GetComponent<SpriteRenderer>().color.a + c.steam2.GetComponent<SpriteRenderer>().color.a, 3);
	}

	[Fact]
	public void Level002_TapsOffPlungerShowerOffTwoPoursThenTheKeyUnderTheMat () {
		Level002Controller c = null;
		Exit exit = null;
		Play.Scene(() => {
			c = Ctl<Level002Controller>();
			exit = Play.Door();
			Bag(2);
			c.minigame = Play.Make("Minigame", 0, 0);
			Btn("CraneHot", -1, 1, c, "openCloseCrane", true).Under(c.minigame);
			Btn("CraneCold", 1, 1, c, "openCloseCrane", true).Under(c.minigame);
			Btn("MiniSink", 0, -1, c, "plungerToRakovina", false, false).Under(c.minigame);
			c.waterFromCrane = Play.Make("WaterFromCrane", 0, 0.5f).Under(c.minigame);
			c.waterInRakovina = Play.Make("WaterInRakovina", 0, -1).Under(c.minigame);
			c.minigame.SetActive(false);
			c.waterFromRakovinaInBottom = Play.Make("WaterInBottom", -2, 1);
			c.waterFromDush = Play.Make("WaterFromDush", 2, 3);
			Btn("rakovinaCol", -2, 2, c, "showMinigame");
			Btn("Kran", 2, 2, c, "clickToKran", true).Add<AudioSource>();
			c.waterBottom = Play.Make("water_bottom", 0, -2, typeof(BoxCollider2D));
			GameObject mat = Play.Make("Kovrik", 2, -1, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(DragListener));
			mat.GetComponent<SpriteRenderer>().sortingOrder = 6;
			mat.GetComponent<DragListener>().isTouch = false;
			Level002WateringCan can = Play.Make("Can", -2, -2, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(AudioSource), typeof(DragListener), typeof(Level002WateringCan)).GetComponent<Level002WateringCan>();
			can.water = Off(Play.Make("CanWater", -2, -2), can.gameObject);
			can.bottom_water = c.waterBottom;
			can.kovrik = mat;
			Item("Plunger", 2, 0.8f);
			Item("Key", 2, -1);
			c.doorlock = Btn("Doorlock", 1.5f, 3, c, "openDoor", false, false);
		});
		Tap("Plunger");
		Tap("rakovinaCol");
		Use("Plunger", "MiniSink");
		Assert.True(G("Plunger") && c.waterFromRakovinaInBottom.activeSelf);
		Tap("CraneHot");
		Tap("CraneCold");
		Use("Plunger", "MiniSink");
		Play.Run(2.3f);
		Assert.False(G("Plunger") || c.minigame.activeSelf);
		for (int i = 0; i < 3; i++) {
			Tap("Kran");
			Play.Run(0.6f);
		}
		for (int i = 0; i < 2; i++) {
			Play.Press(G("Can").transform.position);
			Play.Move(c.waterBottom.transform.position);
			Play.Move(G("rakovinaCol").transform.position);
			Play.Release();
			Play.Run(1);
		}
		Play.Drag(G("Kovrik"), new Vector3(0, 1));
		Tap("Key");
		Use("Key", "Doorlock");
		Play.Run(1.1f);
		Assert.True(exit.isOpen);
	}

	[Fact]
	public void Level003_LightOnShakeTheUrnThenTheKeyOnTheLock () {
		Level003Controller c = null;
		Exit exit = null;
		Play.Scene(() => {
			c = Ctl<Level003Controller>();
			exit = Play.Door();
			Bag(1);
			c.lightTop = Off(Play.Make("LightTop", 0, 3));
			c.blackPoint = Play.Make("BlackPoint", 0, 0);
			c.viklLight = Play.Make("ViklLight", -2, 1, typeof(SpriteRenderer));
			Btn("Vikl", -2, 2, c, "enableLight", true).Add<AudioSource>();
			c.urna = Play.Make("Urna", 1, 0, typeof(ShakeListener));
			c.urna.GetComponent<ShakeListener>().Wire(c, "rotateUrna");
			c.key = Off(Item("Key", 1, -1, c, "clickToKey"));
			c.key.Add<Animator>().enabled = false;
			c.key.Add<AudioSource>();
			c.key.GetComponent<BoxCollider2D>().enabled = false;
			c.doorlock = Btn("Doorlock", 1.5f, 3, c, "openDoor", false, false);
			c.help1 = c.help2 = c.help3 = c.help4 = Off(Play.Make("Help", 0, 0));
			c.vopros = Play.Make("Vopros", 0, 0);
		});
		Action shake = () => {
			Input.acceleration = new Vector3(3, 0, 0);
			Host.Step();
			Input.acceleration = Vector3.zero;
			Play.Run(1);
		};
		shake();
		Assert.False(c.key.activeSelf);
		Tap("Vikl");
		shake();
		Assert.Empty(c.urna.GetComponent<ShakeListener>().events);
		Tap("Key");
		Use("Key", "Doorlock");
		Play.Run(1.1f);
		Assert.True(exit.isOpen);
	}

	[Fact]
	public void Level004_GlovePlungerTowelThenPaperInTheRunningSinkFreesTheKey () {
		Level004Controller c = null;
		Exit exit = null;
		Play.Scene(() => {
			c = Ctl<Level004Controller>("Items");
			exit = Play.Door();
			Bag(3);
			Btn("Wc", -2, 2, c, "gloveToWc", false, false);
			c.waterFromWc = Btn("WcWater", -2, 0.8f, c, "vantuzToWc", false, false);
			c.paper = Off(Item("Paper", -1, 2, c, "clickToPaper"));
			c.paper.Add<Animator>();
			GameObject puddle = Play.Make("Puddle", 1.5f, -2, typeof(BoxCollider2D));
			c.towel = Play.Make("Towel", 0, 1, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(AudioSource), typeof(DragListener), typeof(Level004Polotence));
			c.towel.GetComponent<BoxCollider2D>().enabled = false;
			c.towel.GetComponent<Level004Polotence>().water = puddle;
			Btn("Sink", 2, 1, c, "showMinigame");
			c.minigame = Play.Make("Minigame", 0, 0);
			Btn("CraneHot", -1, 0, c, "openCloseCrane", true).Under(c.minigame);
			Btn("MiniSink", 0, -1, c, "paperToRakovina", false, false).Under(c.minigame);
			c.waterFromKrane = Off(Play.Make("WaterFromKrane", 0, 0), c.minigame);
			c.paperInRakovina = Off(Play.Make("PaperInRakovina", 0, -1), c.minigame);
			c.key = Off(Item("Key", 1, -1, c, "clickToKey"), c.minigame);
			c.key.GetComponent<Entity>().clickToPickUp = false;
			c.minigame.SetActive(false);
			Item("Glove", 2, 2.5f);
			Item("Plunger", 2.5f, -0.5f);
			c.doorlock = Btn("Doorlock", 1.5f, 3.2f, c, "openDoor", false, false);
		});
		Tap("Glove");
		Tap("Plunger");
		Use("Plunger", "WcWater");
		Assert.True(G("Plunger") && c.waterFromWc.activeSelf);
		Use("Glove", "Wc");
		Use("Plunger", "WcWater");
		for (int i = 0; i < 3; i++) {
			Use("Towel", "Puddle");
			Play.Run(0.5f);
		}
		Play.Run(1);
		Assert.False(G("Puddle") || G("Plunger"));
		Tap("Paper");
		Tap("Sink");
		Use("Paper", "MiniSink");
		Tap("CraneHot");
		Play.Run(0.5f);
		Tap("Key");
		Play.Run(1.1f);
		Assert.False(c.minigame.activeSelf);
		Use("Key", "Doorlock");
		Play.Run(1.1f);
		Assert.True(exit.isOpen);
	}

	[Fact]
	public void Level005_NineGarmentsIntoTheirUrnsFreeTheRopes () {
		Level005Controller c = null;
		Exit exit = null;
		Play.Scene(() => {
			c = Ctl<Level005Controller>();
			exit = Play.Door();
			c.vikl = Btn("Vikl", 2.5f, 0.5f, c, "clickToVikl");
			c.light1 = Off(Play.Make("Light", 0, 3));
			c.dirt1 = Off(Play.Make("Dirt1", 0, 0));
			c.dirt2 = Off(Play.Make("Dirt2", 0, 0));
			c.lamp = Play.Make("Lamp", 0, 3);
			Off(Play.Make("LampLight", 0, 3), c.lamp);
			c.rope1 = Play.Make("Rope1", -1, 3);
			c.rope2 = Play.Make("Rope2", 1, 3);
			GameObject dirty = Play.Make("urnLeft", -2, 2, typeof(BoxCollider2D)), clean = Play.Make("Urn", 2, 2, typeof(BoxCollider2D));
			for (int i = 0; i < 9; i++) {
				Level005Clothings g = Play.Make(i < 6 ? "Clothing_dirt" + (i + 1) : "Clothing" + i, i % 3 * 2 - 2, -1 - i / 3 * 1.5f, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(DragListener), typeof(Level005Clothings)).GetComponent<Level005Clothings>();
				g.leftUrna = clean;
				g.rightUrna = dirty;
			}
		});
		Vector3 dirt5 = G("Clothing_dirt5").transform.position;
		Use("Clothing_dirt5", "urnLeft");
		Play.Run(0.6f);
		Assert.Equal(0, c.clothingCount);
		Assert.Equal(dirt5, G("Clothing_dirt5").transform.position);
		Tap("Vikl");
		for (int i = 0; i < 9; i++) {
			Use(i < 6 ? "Clothing_dirt" + (i + 1) : "Clothing" + i, i < 6 ? "urnLeft" : "Urn");
		}
		Play.Run(1.1f);
		Assert.False(c.rope1.activeSelf || c.vikl.GetComponent<BoxCollider2D>().enabled);
		Play.Run(2);
		Assert.True(exit.isOpen);
	}

	[Fact]
	public void Level006_RepeatTheLampSequenceOnTheSquares () {
		Level006Controller c = null;
		Exit exit = null;
		string[] col = { "green", "purple", "light_bl", "yellow", "red", "blue" };
		Play.Scene(() => {
			c = Ctl<Level006Controller>();
			c.errorAudio = Play.Make("Error", 0, 0, typeof(AudioSource)).GetComponent<AudioSource>();
			exit = Play.Door();
			c.arrLamps = new GameObject[6];
			c.arrSquares = new GameObject[6];
			for (int i = 0; i < 6; i++) {
				c.arrLamps[i] = Play.Make("Lamp_" + col[i], i - 2.5f, 2);
				Off(Play.Make("LightTopGrey", i - 2.5f, 2), c.arrLamps[i]);
				c.arrSquares[i] = Btn("Square_" + col[(i + 2) % 6], i - 2.5f, -1, c, "onSquareClick", true);
				c.arrSquares[i].GetComponent<BoxCollider2D>().enabled = false;
				Off(Play.Make("light", i - 2.5f, -1), c.arrSquares[i]);
			}
			Btn("Button", 0, 0, c, "clickToButton");
		});
		Tap("Button");
		Play.Run(0.6f);
		Assert.True(c.arrLamps[0].transform.Find("LightTopGrey").gameObject.activeSelf);
		Play.Run(9);
		Tap("Square_green");
		Tap("Square_yellow");
		Assert.True(c.errorAudio.isPlaying);
		Assert.False(G("Square_green").transform.Find("light").gameObject.activeSelf);
		foreach (string s in col) {
			Tap("Square_" + s);
		}
		Play.Run(2.1f);
		Assert.True(exit.isOpen);
	}

	[Fact]
	public void Level007_TheRadioStickShowsTheDigitsAndOnOpenDoorEndsTheMinigame () {
		Level007Controller c = null;
		Play.Scene(() => {
			c = Ctl<Level007Controller>();
			c.minigame = Play.Make("Minigame", 0, 0);
			c.leftButton = Btn("Left", -2, -2, c, "leftButtonTouchDown").Under(c.minigame);
			c.leftButton.GetComponent<TouchListener>().Wire(c, "leftButtonTouchUp");
			c.rightButton = Btn("Right", 2, -2, c, "rightButtonTouchDown").Under(c.minigame);
			c.rightButton.GetComponent<TouchListener>().Wire(c, "rightButtonTouchUp");
			c.leftButtonPressed = c.rightButtonPressed = Play.Make("Pressed", 0, -3, typeof(SpriteRenderer));
			c.cifra = Off(Play.Make("Cifra", 0, 2, typeof(UILabel)));
			c.stick = Play.Make("Stick", 0, 0, typeof(BoxCollider2D), typeof(Level007StickCol)).Under(c.minigame);
			c.stick.GetComponent<BoxCollider2D>().size = new Vector2(0.02f, 0.5f);
			Level007StickCol s = c.stick.GetComponent<Level007StickCol>();
			s.cifra = c.cifra;
			s.wawe = Play.Make("Wawe", 0, 1, typeof(SpriteRenderer));
			s.audioRadio = c.clickAudio;
			Play.Make("stickCol4", 0.1f, 0, typeof(BoxCollider2D)).Under(c.minigame).GetComponent<BoxCollider2D>().size = new Vector2(0.04f, 0.5f);
			Play.Make("stickCol9", 0.25f, 0, typeof(BoxCollider2D)).Under(c.minigame).GetComponent<BoxCollider2D>().size = new Vector2(0.04f, 0.5f);
			Btn("Close", 2, 2, c, "hideMiniGame").Under(c.minigame);
			c.minigame.SetActive(false);
			Btn("Radio", -2, 2, c, "showMiniGame");
			c.digitalLock = Btn("DigitalLock", 0, 3, c, "onOpenDoor");
		});
		Tap("Radio");
		Tap("Left");
		Play.Run(0.3f);
		Assert.Equal(0, c.stick.transform.localPosition.x);
		string digits = "";
		for (int i = 0; i < 5; i++) {
			Tap("Right");
			Play.Run(0.3f);
			digits += c.cifra.activeSelf ? c.cifra.GetComponent<UILabel>().text : "-";
		}
		Assert.Equal("4--9", digits);
		Tap("Close");
		Tap("DigitalLock");
		Tap("Radio");
		Assert.False(c.minigame.activeSelf);
	}

	[Fact]
	public void Level008_SawdustOnTheTapeBrushedThreeTimesThenScannedOpensTheSafe () {
		Level008Controller c = null;
		Exit exit = null;
		Play.Scene(() => {
			c = Ctl<Level008Controller>();
			exit = Play.Door();
			Bag(3);
			c.knifeOnTable1 = Btn("KnifeOnTable1", -1, 2, c, "clicToKnife");
			c.knifeOnTable2 = Item("Knife", -1, 1);
			c.knifeOnTable2.GetComponent<SpriteRenderer>().enabled = false;
			Btn("Bear", 0, 2, c, "showBearGame");
			c.miniGameBear = Play.Make("MiniGameBear", 0, 0);
			c.bear = Btn("BearMini", 0, -1, c, "knifeToBear", false, false).Under(c.miniGameBear);
			c.sawdustBear = Off(Btn("SawdustBear", 1, -1, c, "clickToSawdust"), c.miniGameBear);
			Btn("CloseBear", 2, -2, c, "hideBearGame").Under(c.miniGameBear);
			c.miniGameBear.SetActive(false);
			c.sawdust = Item("Opilki", 2, 1);
			c.sawdust.GetComponent<SpriteRenderer>().enabled = false;
			Item("Scotch", 2.5f, -1);
			Btn("Wineglass", -2, 0, c, "scotchToWineglass", false, false);
			c.scotchInWineglass = Off(Btn("ScotchInWineglass", -2, -1, c, "clickToScotch"));
			c.scotchInTable = Off(Btn("ScotchInTable", -1, -2.5f, c, "sawdustToScotch", false, false));
			c.scotchInTable.Add<AudioSource>();
			c.sawdustInSkotch = Off(Play.Make("Sawdust", -1, -2.5f, typeof(SpriteRenderer), typeof(BoxCollider2D)));
			c.markToSafe = Off(Play.Make("Mark", -1, -2.5f));
			c.scotchInTable2 = Item("Tape", 1, -2.5f);
			c.scotchInTable2.GetComponent<SpriteRenderer>().enabled = false;
			Off(Play.Make("MarkToSafe", 1, -2.5f), c.scotchInTable2);
			Level008Kist brush = Play.Make("Brush", 2.5f, 0, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(AudioSource), typeof(DragListener), typeof(Level008Kist)).GetComponent<Level008Kist>();
			brush.scotchInTable = Off(Btn("Print", -1, -2.5f, c, "clickToScotchInTable"));
			brush.scotchInTable.GetComponent<SpriteRenderer>().sortingOrder = 1;
			Btn("Scaner", -2, 3, c, "scotchToScaner", false, false);
			c.scaner = Off(Play.Make("ScanerLight", -2, 3));
			c.scotchInScaner = Off(Play.Make("ScotchInScaner", -2, 3));
			c.seifCap = Play.Make("SeifCap", 2, 3);
			c.doorlock = Off(Btn("Doorlock", 2, 3, c, "openDoor"));
		});
		Tap("KnifeOnTable1");
		Tap("Knife");
		Tap("Bear");
		Use("Knife", "BearMini");
		Tap("SawdustBear");
		Tap("CloseBear");
		Tap("Opilki");
		Tap("Scotch");
		Use("Scotch", "Wineglass");
		Tap("ScotchInWineglass");
		Use("Opilki", "ScotchInTable");
		for (int i = 0; i < 3; i++) {
			Assert.Null(G("Print"));
			Use("Brush", "Sawdust");
			Play.Run(0.4f);
		}
		Tap("Print");
		Tap("Tape");
		Use("Tape", "Scaner");
		Play.Run(4.6f);
		Assert.Equal(0.2f, c.seifCap.transform.localScale.x, 3);
		Tap("Doorlock");
		Play.Run(1.1f);
		Assert.True(exit.isOpen);
	}

	[Fact]
	public void Level009_BatteriesAfterTheMagnetThenTheTapedMagnetCarFetchesTheKey () {
		Level009Controller c = null;
		Exit exit = null;
		Play.Scene(() => {
			c = Ctl<Level009Controller>();
			exit = Play.Door();
			Bag(3);
			Btn("Remote", -2, 2, c, "showMinigame");
			Item("Otvertka", 2, 2);
			Item("Batteries", 2, 1);
			Item("Scotch", 2, 0);
			c.minigame = Play.Make("Minigame", 0, 0);
			c.arrBolts = new[] { Play.Make("Bolt1", -1.3f, -1.5f).Under(c.minigame), Play.Make("Bolt2", 0.5f, -1.5f).Under(c.minigame) };
			c.remoteCap = Btn("RemoteCap", -1, -1.5f, c, "otvertkaToBolt", false, false).Under(c.minigame);
			Btn("RemoteBody", 1, -1.5f, c, "bateriesToRemote", false, false).Under(c.minigame);
			c.magnit = Item("Magnit", 0, -2.5f, c, "clickToMagnit").Under(c.minigame);
			c.magnit.GetComponent<Entity>().clickToPickUp = false;
			c.bateriesInRemote = Off(Play.Make("BateriesInRemote", 1, -1.5f), c.minigame);
			c.light = Play.Make("Light", 0, -0.5f, typeof(SpriteRenderer)).Under(c.minigame);
			c.minigame.SetActive(false);
			c.car = Btn("Car", 0, 1, c, "magnitToCar", false, false);
			c.car.Add<Animator>();
			c.car.Add<AudioSource>();
			Btn("magnetCol", 0, 1.9f, c, "scotchToCar", false, false).Under(c.car);
			c.magnitInCar = Off(Play.Make("MagnitInCar", -1.05f, -1.3f, typeof(BoxCollider2D), typeof(DragListener), typeof(Level009Magnet)));
			c.magnitInCar.GetComponent<Level009Magnet>().car = c.car;
			c.scotchInCar = Off(Play.Make("ScotchInCar", 0, 1.9f), c.car);
			c.key = Off(Item("Key", 2, -1));
			c.doorlock = Btn("Doorlock", 1.5f, 3, c, "openDoor", false, false);
		});
		Tap("Otvertka");
		Tap("Batteries");
		Tap("Scotch");
		Tap("Remote");
		Use("Batteries", "RemoteBody");
		Assert.False(c.bateriesInRemote.activeSelf);
		Use("Otvertka", "RemoteCap");
		Tap("Magnit");
		Use("Batteries", "RemoteBody");
		Play.Run(1.1f);
		Assert.False(c.minigame.activeSelf);
		Use("Magnit", "Car");
		Use("MagnitInCar", "magnetCol");
		Use("Scotch", "magnetCol");
		Assert.True(c.scotchInCar.activeSelf);
		Tap("Remote");
		Assert.Equal(new[] { "goToKey" }, c.car.GetComponent<Animator>().triggers);
		c.key.SetActive(true);
		Tap("Key");
		Use("Key", "Doorlock");
		Play.Run(1.1f);
		Assert.True(exit.isOpen);
	}

	[Fact]
	public void Level010_ThreeRoundsOfTheShownSquaresOpenTheDoor () {
		Level010Controller c = null;
		Exit exit = null;
		Play.Scene(() => {
			c = Ctl<Level010Controller>();
			c.errorAudio = Play.Make("Error", 0, 0, typeof(AudioSource)).GetComponent<AudioSource>();
			exit = Play.Door();
			c.arrSquare = new GameObject[9];
			for (int i = 0; i < 9; i++) {
				c.arrSquare[i] = Btn("Sq" + (char)('A' + i), i % 3 * 1.5f - 1.5f, i / 3 * 1.5f - 2, c, "clickToSquare", true);
				c.arrSquare[i].Add<PolygonCollider2D>().enabled = false;
				UnityEngine.Object.Destroy(c.arrSquare[i].GetComponent<BoxCollider2D>());
				c.arrSquare[i].GetComponent<SpriteRenderer>().enabled = false;
			}
			c.arrLights = new[] { Play.Make("L1", -1, 3, typeof(SpriteRenderer)), Play.Make("L2", 0, 3, typeof(SpriteRenderer)), Play.Make("L3", 1, 3, typeof(SpriteRenderer)) };
		});
		Func<List<GameObject>> watch = () => {
			List<GameObject> seen = new List<GameObject>();
			for (int f = 0; f < 2000 && !c.arrSquare[0].GetComponent<PolygonCollider2D>().enabled; f++) {
				Host.Step();
				seen.AddRange(Array.FindAll(c.arrSquare, s => s.GetComponent<SpriteRenderer>().enabled && !seen.Contains(s)));
			}
			return seen;
		};
		List<GameObject> shown = watch();
		Assert.Equal(4, shown.Count);
		Play.Tap(Array.Find(c.arrSquare, s => s != shown[0]));
		Assert.True(c.errorAudio.isPlaying);
		Assert.Equal(Color.red, c.arrLights[0].GetComponent<SpriteRenderer>().color);
		for (int round = 0; round < 3; round++) {
			Play.Run(1.1f);
			shown = watch();
			Assert.Equal(4 + 2 * round, shown.Count);
			shown.ForEach(Play.Tap);
		}
		Play.Run(1.1f);
		Assert.True(exit.isOpen);
	}

	[Fact]
	public void Level011_EachPictureSlidesAsideWhenTapped () {
		Level011Controller c = null;
		Play.Scene(() => {
			c = Ctl<Level011Controller>();
			for (int i = 1; i <= 4; i++) {
				Btn("Picture0" + i, 0, 3 - i * 1.5f, c, "clickToPaint", true);
			}
		});
		for (int i = 1; i <= 4; i++) {
			Tap("Picture0" + i);
		}
		Play.Run(0.3f);
		Tap("Picture02");
		Play.Run(0.3f);
		Assert.Equal(new[] { -3f, 3, 3, -3 }, Array.ConvertAll(new[] { 1, 2, 3, 4 }, i => G("Picture0" + i).transform.position.x));
	}
}
