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
	public void Level001_HotTapAloneWithStopperSteamsTheNumbersAndTheFanClearsTheSteam () {
		Level001Controller c = null;
		GameObject hot = null, cold = null, stoper = null, sink = null, rope = null;
		Play.Scene(() => {
			c = Ctl<Level001Controller>();
			c.minigame = Play.Make("Minigame", 0, 0);
			hot = Btn("CraneHot", -1, 1, c, "openCloseCrane", true).Under(c.minigame);
			cold = Btn("CraneCold", 1, 1, c, "openCloseCrane", true).Under(c.minigame);
			stoper = c.stoper = Btn("Stoper", 0, -1, c, "showStopper").Under(c.minigame);
			stoper.GetComponent<SpriteRenderer>().enabled = false;
			c.water = Off(Play.Make("Water", 0, 0), c.minigame);
			c.water2 = Off(Play.Make("Water2", 0, -1), c.minigame);
			c.minigame.SetActive(false);
			sink = Btn("Rakovina", -2, -2, c, "showMinigame");
			rope = c.rope = Btn("Rope", 2, 2, c, "swipeRope");
			rope.Add<AudioSource>();
			c.fan = Play.Make("Fan", 2, 3, typeof(Animator), typeof(AudioSource));
			c.fan.GetComponent<Animator>().enabled = false;
			c.par = Off(Play.Make("Par", -2, 0));
			c.parBig = Off(Play.Make("ParBig", 0, 0));
			c.numbers = Off(Play.Make("Numbers", 0, 1));
			c.digitalLock = Play.Make("DigitalLock", 0, 3);
			c.steam1 = Play.Make("Steam1", -1, 0, typeof(SpriteRenderer));
			c.steam2 = Play.Make("Steam2", 1, 0, typeof(SpriteRenderer));
		});
		Play.Tap(sink);
		Assert.True(c.minigame.activeSelf);
		Play.Tap(stoper);
		Play.Tap(cold);
		Play.Tap(hot);
		Play.Run(3);
		Assert.False(c.par.activeSelf);
		Assert.False(c.numbers.activeSelf);
		Play.Tap(cold);
		Play.Run(1.6f);
		Assert.True(c.par.activeSelf);
		Assert.True(c.digitalLock.activeSelf);
		Play.Run(1);
		Assert.True(c.numbers.activeSelf);
		Assert.False(c.minigame.activeSelf);
		Play.Tap(sink);
		Assert.False(c.minigame.activeSelf);
		Play.Tap(rope);
		Play.Run(3.7f);
		Assert.True(c.fan.GetComponent<Animator>().enabled);
		Assert.Equal(0, c.steam1.GetComponent<SpriteRenderer>().color.a, 3);
		Assert.Equal(0, c.steam2.GetComponent<SpriteRenderer>().color.a, 3);
	}

	[Fact]
	public void Level002_TapsOffPlungerShowerOffTwoPoursThenTheKeyUnderTheMat () {
		Level002Controller c = null;
		GameObject hot = null, cold = null, miniSink = null, sink = null, kran = null, can = null, bottom = null, kovrik = null, plunger = null, key = null, doorlock = null;
		Exit exit = null;
		Play.Scene(() => {
			c = Ctl<Level002Controller>();
			exit = Play.Door();
			Bag(2);
			c.minigame = Play.Make("Minigame", 0, 0);
			hot = Btn("CraneHot", -1, 1, c, "openCloseCrane", true).Under(c.minigame);
			cold = Btn("CraneCold", 1, 1, c, "openCloseCrane", true).Under(c.minigame);
			miniSink = Btn("MiniSink", 0, -1, c, "plungerToRakovina", false, false).Under(c.minigame);
			c.waterFromCrane = Play.Make("WaterFromCrane", 0, 0.5f).Under(c.minigame);
			c.waterInRakovina = Play.Make("WaterInRakovina", 0, -1).Under(c.minigame);
			c.minigame.SetActive(false);
			c.waterFromRakovinaInBottom = Play.Make("WaterInBottom", -2, 1);
			c.waterFromDush = Play.Make("WaterFromDush", 2, 3);
			sink = Btn("rakovinaCol", -2, 2, c, "showMinigame");
			kran = Btn("Kran", 2, 2, c, "clickToKran", true);
			kran.Add<AudioSource>();
			bottom = c.waterBottom = Play.Make("water_bottom", 0, -2, typeof(BoxCollider2D));
			kovrik = Play.Make("Kovrik", 2, -1, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(DragListener));
			kovrik.GetComponent<SpriteRenderer>().sortingOrder = 6;
			kovrik.GetComponent<DragListener>().isTouch = false;
			can = Play.Make("Can", -2, -2, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(AudioSource), typeof(DragListener), typeof(Level002WateringCan));
			Level002WateringCan w = can.GetComponent<Level002WateringCan>();
			w.water = Off(Play.Make("CanWater", -2, -2), can);
			w.bottom_water = bottom;
			w.kovrik = kovrik;
			plunger = Item("Plunger", 2, 0.8f);
			key = Item("Key", 2, -1);
			doorlock = c.doorlock = Btn("Doorlock", 1.5f, 3, c, "openDoor", false, false);
		});
		Play.Tap(plunger);
		Play.Tap(sink);
		Play.Drag(plunger, miniSink.transform.position);
		Assert.True(plunger);
		Assert.True(c.waterFromRakovinaInBottom.activeSelf);
		Play.Tap(hot);
		Play.Tap(cold);
		Assert.False(c.waterFromCrane.activeSelf);
		Play.Drag(plunger, miniSink.transform.position);
		Play.Run(2.3f);
		Assert.False(plunger);
		Assert.False(c.minigame.activeSelf);
		for (int i = 0; i < 3; i++) {
			Play.Tap(kran);
			Play.Run(0.6f);
		}
		Assert.False(c.waterFromDush.activeSelf);
		for (int i = 0; i < 2; i++) {
			Play.Press(can.transform.position);
			Play.Move(bottom.transform.position);
			Play.Move(sink.transform.position);
			Play.Release();
			Play.Run(1);
		}
		Play.Drag(kovrik, new Vector3(0, 1));
		Play.Tap(key);
		Play.Drag(key, doorlock.transform.position);
		Play.Run(1.1f);
		Assert.False(doorlock.activeSelf);
		Assert.True(exit.isOpen);
	}

	[Fact]
	public void Level003_LightOnShakeTheUrnThenTheKeyOnTheLock () {
		Level003Controller c = null;
		GameObject vikl = null, doorlock = null;
		Exit exit = null;
		Play.Scene(() => {
			c = Ctl<Level003Controller>();
			exit = Play.Door();
			Bag(1);
			c.lightTop = Off(Play.Make("LightTop", 0, 3));
			c.blackPoint = Play.Make("BlackPoint", 0, 0);
			c.viklLight = Play.Make("ViklLight", -2, 1, typeof(SpriteRenderer));
			vikl = Btn("Vikl", -2, 2, c, "enableLight", true);
			vikl.Add<AudioSource>();
			c.urna = Play.Make("Urna", 1, 0, typeof(ShakeListener));
			c.urna.GetComponent<ShakeListener>().Wire(c, "rotateUrna");
			c.key = Off(Item("Key", 1, -1, c, "clickToKey"));
			c.key.Add<Animator>().enabled = false;
			c.key.Add<AudioSource>();
			c.key.GetComponent<BoxCollider2D>().enabled = false;
			doorlock = c.doorlock = Btn("Doorlock", 1.5f, 3, c, "openDoor", false, false);
			c.help1 = Off(Play.Make("Help1", 0, 0));
			c.help2 = Off(Play.Make("Help2", 0, 0));
			c.help3 = Off(Play.Make("Help3", 0, 0));
			c.help4 = Off(Play.Make("Help4", 0, 0));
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
		Play.Tap(vikl);
		Assert.True(c.lightTop.activeSelf);
		shake();
		Assert.True(c.key.activeSelf);
		Assert.Empty(c.urna.GetComponent<ShakeListener>().events);
		Play.Tap(c.key);
		Assert.False(c.vopros.activeSelf);
		Play.Drag(c.key, doorlock.transform.position);
		Play.Run(1.1f);
		Assert.True(exit.isOpen);
	}

	[Fact]
	public void Level004_GlovePlungerTowelThenPaperInTheRunningSinkFreesTheKey () {
		Level004Controller c = null;
		GameObject wc = null, wcWater = null, towel = null, puddle = null, glove = null, plunger = null, sink = null, miniSink = null, hot = null, doorlock = null;
		Exit exit = null;
		Play.Scene(() => {
			c = Ctl<Level004Controller>("Items");
			exit = Play.Door();
			Bag(3);
			wc = Btn("Wc", -2, 2, c, "gloveToWc", false, false);
			wcWater = c.waterFromWc = Btn("WcWater", -2, 0.8f, c, "vantuzToWc", false, false);
			c.paper = Off(Item("Paper", -1, 2, c, "clickToPaper"));
			c.paper.Add<Animator>();
			puddle = Play.Make("Puddle", 1.5f, -2, typeof(BoxCollider2D));
			towel = c.towel = Play.Make("Towel", 0, 1, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(AudioSource), typeof(DragListener), typeof(Level004Polotence));
			towel.GetComponent<BoxCollider2D>().enabled = false;
			towel.GetComponent<Level004Polotence>().water = puddle;
			sink = Btn("Rakovina", 2, 1, c, "showMinigame");
			c.minigame = Play.Make("Minigame", 0, 0);
			hot = Btn("CraneHot", -1, 0, c, "openCloseCrane", true).Under(c.minigame);
			miniSink = Btn("MiniSink", 0, -1, c, "paperToRakovina", false, false).Under(c.minigame);
			c.waterFromKrane = Off(Play.Make("WaterFromKrane", 0, 0), c.minigame);
			c.paperInRakovina = Off(Play.Make("PaperInRakovina", 0, -1), c.minigame);
			c.key = Off(Item("Key", 1, -1, c, "clickToKey"), c.minigame);
			c.key.GetComponent<Entity>().clickToPickUp = false;
			c.minigame.SetActive(false);
			glove = Item("Glove", 2, 2.5f);
			plunger = Item("Plunger", 2.5f, -0.5f);
			doorlock = c.doorlock = Btn("Doorlock", 1.5f, 3.2f, c, "openDoor", false, false);
		});
		Play.Tap(glove);
		Play.Tap(plunger);
		Play.Drag(plunger, wcWater.transform.position);
		Assert.True(plunger);
		Assert.True(wcWater.activeSelf);
		Play.Drag(glove, wc.transform.position);
		Assert.True(c.paper.activeSelf);
		Play.Drag(plunger, wcWater.transform.position);
		Host.Step();
		Assert.False(plunger);
		Assert.False(wcWater.activeSelf);
		for (int i = 0; i < 3; i++) {
			Play.Drag(towel, puddle.transform.position);
			Play.Run(0.5f);
		}
		Play.Run(1);
		Assert.False(puddle.activeSelf);
		Play.Tap(c.paper);
		Assert.False(c.paper.GetComponent<Animator>().enabled);
		Play.Tap(sink);
		Play.Drag(c.paper, miniSink.transform.position);
		Assert.True(c.key.activeSelf);
		Play.Tap(hot);
		Play.Run(0.5f);
		Play.Tap(c.key);
		Play.Run(1.1f);
		Assert.False(c.minigame.activeSelf);
		Play.Drag(c.key, doorlock.transform.position);
		Play.Run(1.1f);
		Assert.True(exit.isOpen);
	}
}
