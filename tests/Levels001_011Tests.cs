using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

public class Levels001_011Tests {
	static T Level<T> (Action<T> build, string name = "Level") where T : MonoBehaviour, new() {
		T c = null;
		Play.Scene(() => {
			c = Play.Make(name, 0, -3.5f, typeof(AudioSource), typeof(T)).GetComponent<T>();
			foreach (FieldInfo f in typeof(T).GetFields()) {
				if (f.FieldType == typeof(AudioSource)) {
					f.SetValue(c, c.GetComponent<AudioSource>());
				}
			}
			Play.Door();
			build(c);
		});
		return c;
	}

	static bool Open { get { return G("Exit").GetComponent<Exit>().isOpen; } }

	static GameObject Btn (string n, float x, float y, MonoBehaviour c, string m, bool self = false) {
		GameObject go = Play.Make(n, x, y, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(TouchListener));
		go.GetComponent<TouchListener>().Wire(c, m, self ? new object[] { go } : new object[0]);
		return go;
	}

	static GameObject Tgt (string n, float x, float y, MonoBehaviour c, string m) {
		GameObject go = Btn(n, x, y, c, m);
		go.GetComponent<TouchListener>().isTouch = false;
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

	static GameObject Obj (string n, params Type[] t) {
		return Play.Make(n, 0, 0, t);
	}

	static GameObject Off (string n, GameObject parent = null) {
		return Off(Obj(n), parent);
	}

	static GameObject Off (GameObject go, GameObject parent = null) {
		if (parent) {
			go.Under(parent);
		}
		go.SetActive(false);
		return go;
	}

	static GameObject Hid (GameObject go) {
		go.GetComponent<SpriteRenderer>().enabled = false;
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

	[Fact]
	public void Level001_HotTapAloneSteamsTheDigitsAndTheFanClearsIt () {
		Level001Controller c = Level<Level001Controller>(c => {
			c.minigame = Obj("Minigame");
			Btn("CraneHot", -1, 1, c, "openCloseCrane", true).Under(c.minigame);
			Btn("CraneCold", 1, 1, c, "openCloseCrane", true).Under(c.minigame);
			c.stoper = Hid(Btn("Stoper", 0, -1, c, "showStopper").Under(c.minigame));
			c.water = Off("Water", c.minigame);
			c.water2 = Off("Water2", c.minigame);
			c.minigame.SetActive(false);
			Btn("Sink", -2, -2, c, "showMinigame");
			c.rope = Btn("Rope", 2, 2, c, "swipeRope");
			c.rope.Add<AudioSource>();
			c.fan = Obj("Fan", typeof(Animator), typeof(AudioSource));
			c.par = Off("Par");
			c.parBig = Off("ParBig");
			c.numbers = Off("Numbers");
			c.digitalLock = Obj("DigitalLock");
			c.steam1 = Obj("Steam1", typeof(SpriteRenderer));
			c.steam2 = Obj("Steam2", typeof(SpriteRenderer));
		});
		Tap("Sink");
		Tap("Stoper");
		Tap("CraneCold");
		Tap("CraneHot");
		Play.Run(3);
		Assert.False(c.par.activeSelf);
		Tap("CraneCold");
		Play.Run(2.6f);
		Assert.True(c.numbers.activeSelf && !c.minigame.activeSelf);
		Tap("Rope");
		Play.Run(3.7f);
		Assert.Equal(0, c.steam1.GetComponent<SpriteRenderer>().color.a + c.steam2.GetComponent<SpriteRenderer>().color.a, 3);
	}

	[Fact]
	public void Level002_TapsPlungerShowerTwoPoursThenTheKeyUnderTheMat () {
		Level002Controller c = Level<Level002Controller>(c => {
			Bag(2);
			c.minigame = Obj("Minigame");
			Btn("CraneHot", -1, 1, c, "openCloseCrane", true).Under(c.minigame);
			Btn("CraneCold", 1, 1, c, "openCloseCrane", true).Under(c.minigame);
			Tgt("MiniSink", 0, -1, c, "plungerToRakovina").Under(c.minigame);
			c.waterFromCrane = Obj("WaterFromCrane").Under(c.minigame);
			c.waterInRakovina = Obj("WaterInRakovina").Under(c.minigame);
			c.minigame.SetActive(false);
			c.waterFromRakovinaInBottom = Obj("WaterInBottom");
			c.waterFromDush = Obj("WaterFromDush");
			Btn("rakovinaCol", -2, 2, c, "showMinigame");
			Btn("Kran", 2, 2, c, "clickToKran", true).Add<AudioSource>();
			c.waterBottom = Play.Make("water_bottom", 0, -2, typeof(BoxCollider2D));
			GameObject mat = Play.Make("Kovrik", 2, -1, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(DragListener));
			mat.GetComponent<SpriteRenderer>().sortingOrder = 6;
			mat.GetComponent<DragListener>().isTouch = false;
			Level002WateringCan can = Play.Make("Can", -2, -2, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(AudioSource), typeof(DragListener), typeof(Level002WateringCan)).GetComponent<Level002WateringCan>();
			can.water = Off("CanWater", can.gameObject);
			can.bottom_water = c.waterBottom;
			can.kovrik = mat;
			Item("Plunger", 2, 0.8f);
			Item("Key", 2, -1);
			c.doorlock = Tgt("Doorlock", 1.5f, 3, c, "openDoor");
		});
		Tap("Plunger");
		Tap("rakovinaCol");
		Use("Plunger", "MiniSink");
		Assert.True(G("Plunger") && c.waterFromRakovinaInBottom.activeSelf);
		Tap("CraneHot");
		Tap("CraneCold");
		Use("Plunger", "MiniSink");
		Play.Run(2.3f);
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
		Assert.True(Open);
	}

	[Fact]
	public void Level003_ShakeTheUrnWithTheLightOnForTheKey () {
		Level003Controller c = Level<Level003Controller>(c => {
			Bag(1);
			c.lightTop = Off("LightTop");
			c.blackPoint = Obj("BlackPoint");
			c.viklLight = Obj("ViklLight", typeof(SpriteRenderer));
			Btn("Vikl", -2, 2, c, "enableLight", true).Add<AudioSource>();
			c.urna = Obj("Urna", typeof(ShakeListener));
			c.urna.GetComponent<ShakeListener>().Wire(c, "rotateUrna");
			c.key = Off(Item("Key", 1, -1, c, "clickToKey"));
			c.key.Add<Animator>().enabled = false;
			c.key.Add<AudioSource>();
			c.key.GetComponent<BoxCollider2D>().enabled = false;
			c.doorlock = Tgt("Doorlock", 1.5f, 3, c, "openDoor");
			c.help1 = c.help2 = c.help3 = c.help4 = Off("Help");
			c.vopros = Obj("Vopros");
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
		Tap("Key");
		Use("Key", "Doorlock");
		Play.Run(1.1f);
		Assert.True(Open);
	}

	[Fact]
	public void Level004_WcTowelThenPaperInTheRunningSinkFreesTheKey () {
		Level004Controller c = Level<Level004Controller>(c => {
			Bag(3);
			Tgt("Wc", -2, 2, c, "gloveToWc");
			c.waterFromWc = Tgt("WcWater", -2, 0.8f, c, "vantuzToWc");
			c.paper = Off(Item("Paper", -1, 2, c, "clickToPaper"));
			c.paper.Add<Animator>();
			c.towel = Play.Make("Towel", 0, 1, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(AudioSource), typeof(DragListener), typeof(Level004Polotence));
			c.towel.GetComponent<BoxCollider2D>().enabled = false;
			c.towel.GetComponent<Level004Polotence>().water = Play.Make("Puddle", 1.5f, -2, typeof(BoxCollider2D));
			Btn("Sink", 2, 1, c, "showMinigame");
			c.minigame = Obj("Minigame");
			Btn("CraneHot", -1, 0, c, "openCloseCrane", true).Under(c.minigame);
			Tgt("MiniSink", 0, -1, c, "paperToRakovina").Under(c.minigame);
			c.waterFromKrane = Off("WaterFromKrane", c.minigame);
			c.paperInRakovina = Off("PaperInRakovina", c.minigame);
			c.key = Off(Item("Key", 1, -1, c, "clickToKey"), c.minigame);
			c.key.GetComponent<Entity>().clickToPickUp = false;
			c.minigame.SetActive(false);
			Item("Glove", 2, 2.5f);
			Item("Plunger", 2.5f, -0.5f);
			c.doorlock = Tgt("Doorlock", 1.5f, 3.2f, c, "openDoor");
		}, "Items");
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
		Assert.Null(G("Puddle"));
		Tap("Paper");
		Tap("Sink");
		Use("Paper", "MiniSink");
		Tap("CraneHot");
		Play.Run(0.5f);
		Tap("Key");
		Use("Key", "Doorlock");
		Play.Run(1.1f);
		Assert.True(Open);
	}

	[Fact]
	public void Level005_NineGarmentsIntoTheirUrns () {
		Level005Controller c = Level<Level005Controller>(c => {
			c.vikl = Btn("Vikl", 2.5f, 0.5f, c, "clickToVikl");
			c.light1 = Off("Light");
			c.dirt1 = Off("Dirt1");
			c.dirt2 = Off("Dirt2");
			c.lamp = Obj("Lamp");
			Off("LampLight", c.lamp);
			c.rope1 = Obj("Rope1");
			c.rope2 = Obj("Rope2");
			GameObject dirty = Play.Make("urnLeft", -2, 2, typeof(BoxCollider2D)), clean = Play.Make("Urn", 2, 2, typeof(BoxCollider2D));
			for (int i = 0; i < 9; i++) {
				Level005Clothings g = Play.Make(i < 6 ? "Clothing_dirt" + (i + 1) : "Clothing" + i, i % 3 * 2 - 2, -1 - i / 3 * 1.5f, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(DragListener), typeof(Level005Clothings)).GetComponent<Level005Clothings>();
				g.leftUrna = clean;
				g.rightUrna = dirty;
			}
		});
		Use("Clothing_dirt5", "urnLeft");
		Play.Run(0.6f);
		Assert.Equal(0, c.clothingCount);
		Assert.Equal(new Vector3(0, -2.5f, 0), G("Clothing_dirt5").transform.position);
		Tap("Vikl");
		for (int i = 0; i < 9; i++) {
			Use(i < 6 ? "Clothing_dirt" + (i + 1) : "Clothing" + i, i < 6 ? "urnLeft" : "Urn");
		}
		Play.Run(1.1f);
		Assert.False(c.rope1.activeSelf || c.vikl.GetComponent<BoxCollider2D>().enabled);
		Play.Run(2);
		Assert.True(Open);
	}

	[Fact]
	public void Level006_RepeatTheLampSequence () {
		string[] col = { "green", "purple", "light_bl", "yellow", "red", "blue" };
		Level006Controller c = Level<Level006Controller>(c => {
			c.errorAudio = Obj("Error", typeof(AudioSource)).GetComponent<AudioSource>();
			c.arrLamps = new GameObject[6];
			c.arrSquares = new GameObject[6];
			for (int i = 0; i < 6; i++) {
				c.arrLamps[i] = Obj("Lamp_" + col[i]);
				Off("LightTopGrey", c.arrLamps[i]);
				c.arrSquares[i] = Btn("Square_" + col[(i + 2) % 6], i - 2.5f, -1, c, "onSquareClick", true);
				c.arrSquares[i].GetComponent<BoxCollider2D>().enabled = false;
				Off("light", c.arrSquares[i]);
			}
			Btn("Button", 0, 0, c, "clickToButton");
		});
		Tap("Button");
		Play.Run(9.6f);
		Tap("Square_green");
		Tap("Square_yellow");
		Assert.True(c.errorAudio.isPlaying);
		foreach (string s in col) {
			Tap("Square_" + s);
		}
		Play.Run(2.1f);
		Assert.True(Open);
	}

	[Fact]
	public void Level007_TheRadioStickShowsTheDigits () {
		Level007Controller c = Level<Level007Controller>(c => {
			c.minigame = Obj("Minigame");
			c.leftButton = Btn("Left", -2, -2, c, "leftButtonTouchUp").Under(c.minigame);
			c.leftButton.GetComponent<TouchListener>().eventsDown.Add(new EventDelegate(c, "leftButtonTouchDown"));
			c.rightButton = Btn("Right", 2, -2, c, "rightButtonTouchUp").Under(c.minigame);
			c.rightButton.GetComponent<TouchListener>().eventsDown.Add(new EventDelegate(c, "rightButtonTouchDown"));
			c.leftButtonPressed = c.rightButtonPressed = Obj("Pressed", typeof(SpriteRenderer));
			c.cifra = Off(Obj("Cifra", typeof(UILabel)));
			c.stick = Obj("Stick", typeof(BoxCollider2D), typeof(Level007StickCol)).Under(c.minigame);
			c.stick.GetComponent<BoxCollider2D>().size = new Vector2(0.02f, 0.5f);
			Level007StickCol s = c.stick.GetComponent<Level007StickCol>();
			s.cifra = c.cifra;
			s.wawe = Obj("Wawe", typeof(SpriteRenderer));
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
	public void Level008_TheTapedPrintBrushedAndScannedOpensTheSafe () {
		Level008Controller c = Level<Level008Controller>(c => {
			Bag(3);
			c.knifeOnTable1 = Btn("KnifeOnTable", -1, 2, c, "clicToKnife");
			c.knifeOnTable2 = Hid(Item("Knife", -1, 1));
			Btn("Bear", 0, 2, c, "showBearGame");
			c.miniGameBear = Obj("MiniGameBear");
			c.bear = Tgt("BearMini", 0, -1, c, "knifeToBear").Under(c.miniGameBear);
			c.sawdustBear = Off(Btn("SawdustBear", 1, -1, c, "clickToSawdust"), c.miniGameBear);
			Btn("CloseBear", 2, -2, c, "hideBearGame").Under(c.miniGameBear);
			c.miniGameBear.SetActive(false);
			c.sawdust = Hid(Item("Opilki", 2, 1));
			Item("Scotch", 2.5f, -1);
			Tgt("Wineglass", -2, 0, c, "scotchToWineglass");
			c.scotchInWineglass = Off(Btn("ScotchInWineglass", -2, -1, c, "clickToScotch"));
			c.scotchInTable = Off(Tgt("ScotchInTable", -1, -2.5f, c, "sawdustToScotch"));
			c.scotchInTable.Add<AudioSource>();
			c.sawdustInSkotch = Off(Play.Make("Sawdust", -1, -2.5f, typeof(SpriteRenderer), typeof(BoxCollider2D)));
			c.markToSafe = Off("Mark");
			c.scotchInTable2 = Hid(Item("Tape", 1, -2.5f));
			Off("MarkToSafe", c.scotchInTable2);
			Level008Kist brush = Play.Make("Brush", 2.5f, 0, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(AudioSource), typeof(DragListener), typeof(Level008Kist)).GetComponent<Level008Kist>();
			brush.scotchInTable = Off(Btn("Print", -1, -2.5f, c, "clickToScotchInTable"));
			brush.scotchInTable.GetComponent<SpriteRenderer>().sortingOrder = 1;
			Tgt("Scaner", -2, 3, c, "scotchToScaner");
			c.scaner = Off("ScanerLight");
			c.scotchInScaner = Off("ScotchInScaner");
			c.seifCap = Obj("SeifCap");
			c.doorlock = Off(Btn("Doorlock", 2, 3, c, "openDoor"));
		});
		foreach (string t in new[] { "KnifeOnTable", "Knife", "Bear" }) {
			Tap(t);
		}
		Use("Knife", "BearMini");
		foreach (string t in new[] { "SawdustBear", "CloseBear", "Opilki", "Scotch" }) {
			Tap(t);
		}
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
		Tap("Doorlock");
		Play.Run(1.1f);
		Assert.True(Open);
	}

	[Fact]
	public void Level009_RemoteBatteriesThenTheTapedMagnetCarFetchesTheKey () {
		Level009Controller c = Level<Level009Controller>(c => {
			Bag(3);
			Btn("Remote", -2, 2, c, "showMinigame");
			Item("Otvertka", 2, 2);
			Item("Batteries", 2, 1);
			Item("Scotch", 2, 0);
			c.minigame = Obj("Minigame");
			c.arrBolts = new[] { Obj("Bolt1").Under(c.minigame), Obj("Bolt2").Under(c.minigame) };
			c.remoteCap = Tgt("RemoteCap", -1, -1.5f, c, "otvertkaToBolt").Under(c.minigame);
			Tgt("RemoteBody", 1, -1.5f, c, "bateriesToRemote").Under(c.minigame);
			c.magnit = Item("Magnit", 0, -2.5f, c, "clickToMagnit").Under(c.minigame);
			c.magnit.GetComponent<Entity>().clickToPickUp = false;
			c.bateriesInRemote = Off("BateriesInRemote", c.minigame);
			c.light = Obj("Light", typeof(SpriteRenderer)).Under(c.minigame);
			c.minigame.SetActive(false);
			c.car = Tgt("Car", 0, 1, c, "magnitToCar");
			c.car.Add<Animator>();
			c.car.Add<AudioSource>();
			Tgt("magnetCol", 0, 1.9f, c, "scotchToCar").Under(c.car);
			c.magnitInCar = Off(Play.Make("MagnitInCar", -1.05f, -1.3f, typeof(BoxCollider2D), typeof(DragListener), typeof(Level009Magnet)));
			c.magnitInCar.GetComponent<Level009Magnet>().car = c.car;
			c.scotchInCar = Off("ScotchInCar", c.car);
			c.key = Off(Item("Key", 2, -1));
			c.doorlock = Tgt("Doorlock", 1.5f, 3, c, "openDoor");
		});
		foreach (string t in new[] { "Otvertka", "Batteries", "Scotch", "Remote" }) {
			Tap(t);
		}
		Use("Batteries", "RemoteBody");
		Assert.False(c.bateriesInRemote.activeSelf);
		Use("Otvertka", "RemoteCap");
		Tap("Magnit");
		Use("Batteries", "RemoteBody");
		Play.Run(1.1f);
		Use("Magnit", "Car");
		Use("MagnitInCar", "magnetCol");
		Use("Scotch", "magnetCol");
		Tap("Remote");
		Assert.Equal(new[] { "goToKey" }, c.car.GetComponent<Animator>().triggers);
		c.key.SetActive(true); // as the car's "goToKey" clip does; the stand-in Animator plays no clips
		Tap("Key");
		Use("Key", "Doorlock");
		Play.Run(1.1f);
		Assert.True(Open);
	}

	[Fact]
	public void Level010_ThreeRoundsOfTheShownSquares () {
		Level010Controller c = Level<Level010Controller>(c => {
			c.errorAudio = Obj("Error", typeof(AudioSource)).GetComponent<AudioSource>();
			c.arrSquare = new GameObject[9];
			for (int i = 0; i < 9; i++) {
				c.arrSquare[i] = Play.Make("Sq" + (char)('A' + i), i % 3 * 1.5f - 1.5f, i / 3 * 1.5f - 2, typeof(SpriteRenderer), typeof(PolygonCollider2D), typeof(TouchListener));
				c.arrSquare[i].GetComponent<TouchListener>().Wire(c, "clickToSquare", c.arrSquare[i]);
				Hid(c.arrSquare[i]).GetComponent<PolygonCollider2D>().enabled = false;
			}
			c.arrLights = new[] { Obj("L1", typeof(SpriteRenderer)), Obj("L2", typeof(SpriteRenderer)), Obj("L3", typeof(SpriteRenderer)) };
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
		Play.Tap(Array.Find(c.arrSquare, s => s != shown[0]));
		Assert.True(c.errorAudio.isPlaying);
		for (int round = 0; round < 3; round++) {
			Play.Run(1.1f);
			shown = watch();
			Assert.Equal(4 + 2 * round, shown.Count);
			shown.ForEach(Play.Tap);
		}
		Play.Run(1.1f);
		Assert.True(Open);
	}

	[Fact]
	public void Level011_EachPictureSlidesAside () {
		Level011Controller c = Level<Level011Controller>(c => {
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
