using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Levels012_021Tests {
	static GameObject Go (string n, float x, float y, params Type[] t) {
		return Play.Make(n, x, y, t);
	}

	static GameObject Sc (GameObject go, float x, float y) {
		go.transform.localScale = new Vector3(x, y, 1);
		return go;
	}

	static GameObject Off (GameObject go) {
		go.SetActive(false);
		return go;
	}

	static GameObject Btn (string n, float x, float y, MonoBehaviour c, string m, bool tap = true) {
		GameObject go = Go(n, x, y, typeof(BoxCollider2D), typeof(TouchListener));
		go.GetComponent<TouchListener>().Wire(c, m).isTouch = tap;
		return go;
	}

	static GameObject Item (string n, float x, float y) {
		GameObject go = Go(n, x, y, typeof(BoxCollider2D), typeof(Entity));
		go.AddComponent<SpriteRenderer>().sortingOrder = 5;
		return go;
	}

	static Inventory Bag (int n) {
		Inventory inv = Go("Inventory", 0, -4, typeof(Inventory)).GetComponent<Inventory>();
		inv.getEntity = Enumerable.Range(0, n).Select(i => Go("Slot", i - 2, -4, typeof(InventorySlot)).Under(inv.gameObject).GetComponent<InventorySlot>()).ToArray();
		return inv;
	}

	/// <summary>
	/// The level's controller on an object with an AudioSource, which every AudioSource field gets.
	/// </summary>
	static T Ctl<T> (string name = "Items") where T : MonoBehaviour, new() {
		T c = Go(name, 0, 0, typeof(AudioSource), typeof(T)).GetComponent<T>();
		foreach (var f in typeof(T).GetFields().Where(f => f.FieldType == typeof(AudioSource))) {
			f.SetValue(c, c.GetComponent<AudioSource>());
		}
		return c;
	}

	static Vector3 At (GameObject go) {
		return go.transform.position;
	}

	[Fact]
	public void Level012_WireOnPedalledBikeEnablesLock () {
		Level012Controller c = null;
		GameObject pedals = null, wire = null, bike = null, letter = null;
		Inventory inv = null;
		Play.Scene(() => {
			c = Ctl<Level012Controller>();
			inv = Bag(2);
			c.wheel = Go("wheel", 1, -1);
			c.pedals = Off(Go("pedals", 1, -1));
			c.sparks = Off(Go("sparks", -1, 0));
			c.wireConnect = Off(Go("wireConnect", -1, 0));
			c.wires = Btn("wires", -1, 0, c, "provodToBike", false);
			bike = Btn("bike", 1, -1, c, "pedalsToBike", false);
			c.digitalLock = Go("digitalLock", 0, 2, typeof(BoxCollider2D));
			c.digitalLock.GetComponent<BoxCollider2D>().enabled = false;
			c.letterBig = Off(Go("letterBig", 0, 0));
			letter = Btn("letter", 2, 2, c, "scaleLetter");
			pedals = Item("pedalsItem", -2, 2);
			wire = Item("wire", 2, 1);
		});
		Play.Tap(pedals);
		Play.Tap(wire);
		Play.Drag(wire, At(c.wires));
		Assert.Same(wire.GetComponent<Entity>(), inv.getEntity[1].get());
		Assert.False(c.digitalLock.GetComponent<BoxCollider2D>().enabled);
		Play.Drag(pedals, At(bike));
		Assert.True(c.sparks.activeSelf);
		Play.Drag(wire, At(c.wires));
		Assert.True(c.wireConnect.activeSelf && !c.sparks.activeSelf && !c.wires.activeSelf);
		Assert.True(c.digitalLock.GetComponent<BoxCollider2D>().enabled);
		Assert.Null(inv.getEntity[1].get());
		Play.Tap(letter);
		Assert.True(c.letterBig.activeSelf);
	}

	[Fact]
	public void Level013_HelicopterPassesGatesToWin () {
		Level013Controller c = null;
		GameObject boom = null, area = null, arcade = null;
		UILabel score = null;
		Play.Scene(() => {
			c = Ctl<Level013Controller>();
			GameObject mg = c.minigame = Off(Go("minigame", 0, 0));
			score = Off(c.lblScore = Go("score", 0, 4.5f, typeof(UILabel))).GetComponent<UILabel>();
			c.hand = Off(Go("hand", 0, -1).Under(mg));
			c.grass = Go("grass", 0, -4.5f).Under(mg);
			c.clouds1 = Go("clouds1", 0, 4).Under(mg);
			c.clouds2 = Go("clouds2", 4.6f, 4).Under(mg);
			c.trubi = Go("trubi", 0, 0, typeof(Animator)).Under(mg);
			c.trubi.GetComponent<Animator>().enabled = false;
			foreach (float x in new[] { 3f, 5f, 7f }) {
				Sc(Go(x < 7 ? "collider" : "you_win", x, 0, typeof(BoxCollider2D)).Under(c.trubi), 0.2f, 10);
			}
			Sc(Go("bottomCollider", 0, -5, typeof(BoxCollider2D)).Under(mg), 6, 0.5f);
			c.helicopter = Go("helicopter", 0, 0, typeof(Rigidbody2D), typeof(PolygonCollider2D), typeof(Level013Helicopter)).Under(mg);
			c.helicopter.GetComponent<Rigidbody2D>().isKinematic = true;
			Level013Helicopter h = c.helicopter.GetComponent<Level013Helicopter>();
			h.lblScore = c.lblScore;
			h.grass = c.grass;
			boom = h.boom = Off(Go("boom", 0, 0).Under(mg));
			h.heliContainer = Go("heliContainer", 0, 0, typeof(Animator)).Under(mg);
			h.heliContainer.GetComponent<Animator>().enabled = false;
			area = c.heliCollider = Sc(Btn("heliCollider", 0, 0, c, "clickToHelicopter").Under(mg), 6, 10);
			area.AddComponent<SpriteRenderer>().sortingOrder = 10;
			arcade = Btn("arcade", 2, 3, c, "showMiniGame");
		});
		Animator pipes = c.trubi.GetComponent<Animator>();
		Rigidbody2D body = c.helicopter.GetComponent<Rigidbody2D>();
		// The pipes' clip scrolls them left and "toStart" puts them back; the player taps while the helicopter sinks.
		Action<Func<bool>, bool> fly = (done, tap) => {
			for (int i = 0; i < 1000 && !done(); i++) {
				if (pipes.triggers.Remove("toStart")) {
					c.trubi.transform.position = Vector3.zero;
				}
				if (pipes.enabled) {
					c.trubi.transform.position += new Vector3(-0.08f * pipes.speed, 0, 0);
				}
				if (tap && At(c.helicopter).y < 0 && body.velocity.y < 0) {
					Play.Tap(area);
				} else {
					Play.Run(0.04f);
				}
			}
		};
		Play.Tap(arcade);
		Assert.True(c.minigame.activeSelf && score.gameObject.activeSelf && c.hand.activeSelf);
		Play.Tap(area);
		Assert.False(body.isKinematic || c.hand.activeSelf);
		fly(() => score.text == "1/30", true);
		fly(() => boom.activeSelf, false);
		Assert.True(body.isKinematic && !area.activeSelf && pipes.speed == 0);
		Play.Run(2.4f);
		Assert.Equal("0/30", score.text);
		Assert.True(area.activeSelf && !boom.activeSelf);
		fly(() => !area.activeSelf, true);
		Assert.Equal("2/30", score.text);
		Assert.Null(c.helicopter.GetComponent<Rigidbody2D>());
		Play.Run(2.1f);
		Assert.False(pipes.enabled);
	}

	[Fact]
	public void Level014_LeadOnTurnedDogThenDarkShowsLetter () {
		Level014Controller c = null;
		GameObject ball = null, lead = null, place = null, letter = null;
		Inventory inv = null;
		Play.Scene(() => {
			c = Ctl<Level014Controller>();
			inv = Bag(2);
			c.blackPoint = Off(Go("blackPoint", 0, 0));
			c.vikl = Btn("vikl", 2, 1, c, "disableLight");
			letter = c.letter = Off(Btn("letter", -2, 2, c, "scaleLetter"));
			letter.GetComponent<BoxCollider2D>().enabled = false;
			c.dogNormal = Btn("dog", 0, -1, c, "leadToDog", false);
			c.dogNormal.AddComponent<AudioSource>();
			c.dogLetter = Off(Go("dogLetter", 0, -1));
			c.pieces = Off(Go("pieces", 0, -1, typeof(SpriteRenderer)));
			c.lead_part = Btn("lead_part", -2, 0, c, "clickToLead");
			c.lead_part.AddComponent<SpriteRenderer>().sortingOrder = 6;
			lead = c.lead = Item("lead", -2, 0);
			lead.GetComponent<SpriteRenderer>().enabled = false;
			c.ball = Off(Go("ball", 1.5f, -1));
			place = Btn("dogPlace", 1.5f, -1, c, "ballToDog", false);
			ball = Item("ballItem", 2, -2);
			c.dogToLestnica = Off(Go("dogToLestnica", -1, 1));
			c.letterBig = Off(Go("letterBig", 0, 0));
		});
		Play.Tap(ball);
		Play.Tap(c.lead_part);
		Assert.True(lead.GetComponent<SpriteRenderer>().enabled);
		Play.Tap(lead);
		Play.Drag(ball, At(place));
		Assert.True(c.ball.activeSelf);
		Play.Drag(lead, At(c.dogNormal));
		Assert.Same(lead.GetComponent<Entity>(), inv.getEntity[1].get());
		Assert.False(c.dogToLestnica.activeSelf);
		Play.Run(1);
		Assert.True(c.dogNormal.transform.localScale.x < 0);
		Play.Drag(lead, At(c.dogNormal));
		Assert.True(c.dogToLestnica.activeSelf && !c.dogNormal.activeSelf);
		Assert.Null(inv.getEntity[1].get());
		Play.Tap(c.vikl);
		Assert.True(c.blackPoint.activeSelf && letter.activeSelf);
		Play.Run(2.5f);
		Assert.False(c.blackPoint.activeSelf || c.pieces.activeSelf);
		Assert.Equal(-0.9f, At(letter).y, 3);
		Play.Tap(letter);
		Assert.True(c.letterBig.activeSelf);
	}

	[Fact]
	public void Level015_UmbrellaFetchesKeyForDoor () {
		Level015Controller c = null;
		GameObject can = null, umbrella = null, cleaner = null, cable = null, blue = null, uwk = null;
		Inventory inv = null;
		Exit exit = null;
		Play.Scene(() => {
			exit = Play.Door();
			c = Ctl<Level015Controller>();
			inv = Bag(4);
			can = c.waterCan = Btn("waterCan", -2, 1, c, "waterCanToBottom");
			c.umbrella_part = Go("umbrella_part", 1.4f, -1.5f);
			umbrella = c.umbrella = Off(Item("umbrella", 1.4f, -1.5f));
			cleaner = Item("cleanerItem", -2, -2);
			cable = Item("cable", 2, -2);
			c.cleaner = Off(Go("cleaner", 0, 1));
			c.kabel = Off(Go("kabel", 1, 1));
			c.sparks = Btn("sparks", 2, 1, c, "kabelToCleaner", false);
			blue = c.akvarium_blue = Btn("akvarium_blue", 0, 1, c, "showAkvariumWhithLight");
			blue.AddComponent<SpriteRenderer>().sortingOrder = 1;
			c.akvarium_green = Btn("akvarium_green", 0, 1, c, "cleanerToAkvarium", false);
			c.akvarium_green.AddComponent<SpriteRenderer>().sortingOrder = 2;
			c.akvarium_green.AddComponent<AudioSource>();
			uwk = c.umbrellaWithKey = Btn("umbrellaWithKey", -1.5f, 2.5f, c, "unbrellaToAkvarium", false);
			uwk.AddComponent<SpriteRenderer>().enabled = false;
			uwk.AddComponent<Animator>().enabled = false;
			c.key = Off(Item("key", -1.5f, 2.5f).Under(uwk));
			c.key.GetComponent<BoxCollider2D>().enabled = false;
			c.doorlock = Btn("doorlock", 1.5f, 3, c, "openDoor", false);
		});
		Play.Tap(can);
		Play.Run(0.3f);
		foreach (GameObject item in new[] { umbrella, cleaner, cable }) {
			Play.Tap(item);
		}
		Play.Drag(umbrella, At(uwk));
		Assert.Same(umbrella.GetComponent<Entity>(), inv.getEntity[0].get());
		Assert.False(c.key.activeSelf || c.key.GetComponent<BoxCollider2D>().enabled);
		Play.Drag(cleaner, At(c.akvarium_green));
		Play.Drag(cable, At(c.sparks));
		Assert.True(c.cleaner.activeSelf && c.kabel.activeSelf && !c.sparks.activeSelf);
		Play.Run(5);
		Play.Tap(blue);
		Assert.True(c.key.activeSelf);
		Play.Drag(umbrella, At(uwk));
		Assert.Null(inv.getEntity[0].get());
		c.hideUmbrella();
		Play.Tap(c.key);
		Play.Drag(c.key, At(c.doorlock));
		Assert.False(exit.isOpen);
		Play.Run(1.1f);
		Assert.True(exit.isOpen);
	}

	[Fact]
	public void Level016_DialCodeFridgeFireValveOpenDoor () {
		Level016Controller c = null;
		GameObject dial = null;
		Exit exit = null;
		Play.Scene(() => {
			exit = Play.Door();
			c = Ctl<Level016Controller>();
			c.errorAudio = c.gameObject.AddComponent<AudioSource>();
			c.padLock = Go("padLock", 2, -1, typeof(Animator));
			c.zamok = Off(Go("zamok", 0, 0));
			dial = c.dial = Go("dial", 0, 0, typeof(BoxCollider2D), typeof(AudioSource), typeof(Level016Dial)).Under(c.zamok);
			dial.GetComponent<BoxCollider2D>().size = new Vector2(3, 3);
			Sc(Go("45", 1, 0, typeof(BoxCollider2D)).Under(dial), 0.4f, 0.4f);
			Sc(Go("62", 0, 1, typeof(BoxCollider2D)).Under(dial), 0.4f, 0.4f);
			Sc(Go("line", 0, 1, typeof(BoxCollider2D), typeof(Level016LineCollider)).Under(c.zamok), 0.2f, 0.6f);
			c.chain = Go("chain", 2, -2);
			c.zamokInHolodilnik = Btn("zamokInHolodilnik", 2, -2, c, "showZamok");
			c.fridgeDoor = Btn("fridgeDoor", 2, -3, c, "openFridge");
			c.fridgeDoor.AddComponent<Animator>().enabled = false;
			c.fire = Btn("fire", -2, -2, c, "hideFire");
			c.vitijka = Btn("vitijka", -2, -3, c, "clickToVitijka");
			c.vitijka.AddComponent<AudioSource>();
			c.vitijka.GetComponent<BoxCollider2D>().enabled = false;
			c.smoke = Go("smoke", -2, 2, typeof(SpriteRenderer));
			c.sensorLight = Go("sensorLight", -1, 3, typeof(SpriteRenderer), typeof(AudioSource));
		});
		Play.Tap(c.zamokInHolodilnik);
		Play.Tap(dial);
		Assert.True(c.errorAudio.isPlaying);
		Assert.Equal("", c.currentPass2);
		Play.Drag(new Vector3(1, -1), new Vector3(1, 1));
		Assert.Equal("45", c.currentPass2);
		Assert.Contains("open", c.padLock.GetComponent<Animator>().triggers);
		Play.Drag(new Vector3(1, 1), new Vector3(1, -1));
		Assert.Equal("4562", c.currentPass2);
		Play.Run(1.6f);
		Assert.False(c.chain.activeSelf || c.zamok.activeSelf);
		Play.Tap(c.fridgeDoor);
		Assert.True(c.fridgeDoor.GetComponent<Animator>().enabled);
		Play.Tap(c.fire);
		Play.Tap(c.vitijka);
		Play.Run(6.6f);
		Assert.Equal(Color.green, c.sensorLight.GetComponent<SpriteRenderer>().color);
		Assert.True(exit.isOpen);
	}

	[Fact]
	public void Level017_LastPegJumpOpensDoor () {
		Level017Controller c = null;
		GameObject[] cells = null;
		Exit exit = null;
		Play.Scene(() => {
			exit = Play.Door();
			c = Ctl<Level017Controller>("Board");
			c.desk = Off(Go("desk", 0, 0).Under(c.gameObject));
			c.desk2 = Btn("desk2", 0, -2, c, "scaleMinigame");
			c.bigCollider = Off(Go("bigCollider", 0, 0));
			cells = c.arrEmptyCells = new[] { "point0", "point1", "point27" }.Select((n, i) => Go(n, i * 0.4f - 0.4f, 0, typeof(CircleCollider2D), typeof(Level017Point)).Under(c.desk)).ToArray();
			GameObject probe = Go("probe", 5, 5, typeof(CircleCollider2D), typeof(Level017Collider)).Under(c.desk);
			c.circle = Go("peg", 50, 50, typeof(CircleCollider2D), typeof(DragListener), typeof(Level017Circle));
			c.circle.GetComponent<Level017Circle>().collider = probe;
			Off(Go("colliders", 50, 50).Under(c.circle));
			foreach (GameObject go in cells.Concat(new[] { c.circle, probe })) {
				go.GetComponent<CircleCollider2D>().radius = go == probe ? 0.1f : 0.15f;
			}
		});
		Action<GameObject, GameObject> jump = (peg, cell) => {
			Play.Press(At(peg));
			Play.Move(At(cell), 20);
			Play.Release();
		};
		Play.Tap(c.desk2);
		Play.Run(0.4f);
		Assert.True(c.desk.activeSelf);
		GameObject a = c.arrCircles[0], b = c.arrCircles[1];
		jump(b, cells[2]);
		Play.Run(0.3f);
		Assert.Equal(0f, At(b).x, 3);
		jump(a, cells[2]);
		Play.Run(0.4f);
		Assert.False(b.activeSelf);
		Assert.Equal(0.4f, At(a).x, 3);
		Play.Run(3.3f);
		Assert.True(exit.isOpen);
	}

	[Fact]
	public void Level018_CornBurnsWhileThiefAwayOpensDoor () {
		Level018Controller c = null;
		GameObject corn = null, oven = null;
		Exit exit = null;
		Play.Scene(() => {
			exit = Play.Door();
			Bag(1);
			c = Ctl<Level018Controller>();
			c.trief = Go("trief", 0, 1, typeof(AudioSource));
			c.paket = Btn("paket", 2, 0, c, "paketToBottom");
			c.paketInBottom = Off(Go("paketInBottom", 2, -2));
			corn = Item("corn", 2, -2).Under(c.paketInBottom);
			c.fire = Off(Go("fire", -2, 0));
			oven = Btn("microwave", -2, 0, c, "cornToMicroWawe", false);
		});
		Play.Tap(c.paket);
		Assert.True(c.paket.activeSelf && !c.paketInBottom.activeSelf);
		Play.Run(5);
		Play.Tap(c.paket);
		Play.Tap(corn);
		Play.Drag(corn, At(oven));
		Assert.True(c.fire.activeSelf);
		Play.Run(7);
		Assert.Equal(-3.5f, At(c.trief).x, 3);
		Assert.False(c.fire.activeSelf);
		Assert.True(exit.isOpen);
	}

	[Fact]
	public void Level019_CoinSlidesPastTurnedShipToExit () {
		Level019Controller c = null;
		GameObject coin = null, ship = null, button = null;
		Exit exit = null;
		Play.Scene(() => {
			exit = Play.Door();
			c = Ctl<Level019Controller>("minigame");
			c.minigame = c.gameObject;
			c.blackPoint = Go("blackPoint", 0, 0);
			coin = Sc(Go("coinMain", -1, 0, typeof(BoxCollider2D), typeof(Level019Coin)).Under(c.minigame), 0.2f, 0.2f);
			c.arrCoins = new[] { coin };
			foreach (string n in new[] { "colliderA", "colliderB", "collider2Exit" }) {
				Sc(Go(n, c.minigame.transform.childCount - 2, 0, typeof(BoxCollider2D)).Under(c.minigame), 0.2f, 0.2f);
			}
			ship = Go("ship", 0.5f, 1, typeof(CircleCollider2D), typeof(Level019Ship)).Under(c.minigame);
			Sc(Go("col1", 0.5f, 0, typeof(BoxCollider2D)).Under(ship), 0.2f, 0.2f);
			button = Go("minigameButton", -2, -3, typeof(BoxCollider2D), typeof(TouchListener));
			button.GetComponent<TouchListener>().Wire(c, "scaleMinigame", button);
			c.transform.position = new Vector3(1, -3, 0);
			c.transform.localScale = new Vector3(0.3f, 0.3f, 1);
		});
		Play.Tap(button);
		Play.Run(0.3f);
		Assert.False(button.activeSelf);
		Assert.Equal(Vector3.one, c.transform.localScale);
		Level019Coin coinMain = coin.GetComponent<Level019Coin>();
		coinMain.moveRight();
		Play.Run(0.7f);
		coinMain.moveRight();
		Play.Run(0.7f);
		Assert.Equal(Vector3.zero, coin.transform.localPosition);
		Play.Tap(ship);
		Play.Run(0.6f);
		coinMain.moveRight();
		Play.Run(4.5f);
		Assert.False(c.blackPoint.activeSelf);
		Assert.True(exit.isOpen);
	}

	[Fact]
	public void Level020_ThreeTracedWordsOpenDoor () {
		Level020Controller c = null;
		GameObject[] b = null;
		Exit exit = null;
		Play.Scene(() => {
			exit = Play.Door();
			c = Ctl<Level020Controller>();
			c.errorAudio = c.gameObject.AddComponent<AudioSource>();
			c.wordCollider = Sc(Go("wordCollider", -5, -5, typeof(BoxCollider2D), typeof(Level020WordCollider)), 0.2f, 0.2f);
			c.wordCollider.GetComponent<Level020WordCollider>().sprButtonBlue = new Sprite();
			c.sprGraySquare = new Sprite();
			c.text1stick = Off(Go("stick1", 0, 3));
			c.text2stick = Off(Go("stick2", 0, 3));
			c.text3stick = Off(Go("stick3", 0, 3));
			c.minigame = Go("minigame", 0, 0, typeof(BoxCollider2D));
			c.minigame.GetComponent<BoxCollider2D>().enabled = false;
			b = c.arrButtons = "CATDOGSUN".Select((l, i) => {
				GameObject go = Sc(Go("Button" + i, i % 3 - 1, 1 - i / 3, typeof(BoxCollider2D), typeof(SpriteRenderer), typeof(Level020Button)).Under(c.minigame), 0.8f, 0.8f);
				Go("Text", 0, 0, typeof(Text)).Under(Go("Canvas", 0, 0).Under(go)).GetComponent<Text>().text = l.ToString();
				return go;
			}).ToArray();
			c.arrTexts = new[] { "cat", "dog", "sun" }.Select(w => Go("word", 0, 3, typeof(Text)).GetComponent<Text>().Set("text", w)).ToArray();
			c.arrCollors = new[] { Color.red, Color.green, Color.magenta };
		});
		Play.Drag(b[0], At(b[1]));
		Assert.True(c.errorAudio.isPlaying);
		Assert.True(b[0].GetComponent<BoxCollider2D>().enabled && !c.text1stick.activeSelf);
		Assert.Same(c.sprGraySquare, b[1].GetComponent<SpriteRenderer>().sprite);
		for (int i = 0; i < 9; i += 3) {
			Play.Drag(b[i], At(b[i + 2]));
		}
		Assert.True(c.text1stick.activeSelf && c.text2stick.activeSelf && c.text3stick.activeSelf);
		Assert.False(b[4].GetComponent<BoxCollider2D>().enabled);
		Play.Run(3.1f);
		Assert.True(exit.isOpen);
	}

	[Fact]
	public void Level021_CupFlowerCardThenPatternOpensDoor () {
		Level021Controller c = null;
		GameObject cup = null, stand = null, button = null, pc = null;
		Level021Square[] cells = null;
		Exit exit = null;
		Play.Scene(() => {
			exit = Play.Door();
			Bag(3);
			c = Ctl<Level021Controller>();
			cup = Item("cup", -2, -2);
			c.cupInCooler = Off(Item("cupInCooler", -2, 0.5f));
			c.cupInCooler.GetComponent<BoxCollider2D>().enabled = false;
			c.waterInCooler = Off(Go("waterInCooler", -2, 1));
			stand = Btn("coolerStand", -2, 0.5f, c, "cupToCooler", false);
			button = Btn("coolerButton", -2, 1.5f, c, "clickToCooler");
			c.flower = Sc(Btn("flower", 2, 0, c, "cupToFlower", false), 0.5f, 0.5f);
			c.cupInFlower = Off(Go("cupInFlower", 2, 0));
			c.vint = Go("vint", 0, 2, typeof(Animator));
			c.beidj = Go("beidj", 1, 2, typeof(Animator));
			c.card = Item("card", 1, 2);
			c.card.GetComponent<BoxCollider2D>().enabled = false;
			pc = Btn("pc", 0, -1, c, "cardToPC", false);
			c.minigameOnPC = Off(Btn("minigameOnPC", 0, -1, c, "showMinigame"));
			c.minigameOnPC.AddComponent<SpriteRenderer>().sortingOrder = 1;
			c.minigame = Off(Go("minigame", 0, 0));
			cells = Enumerable.Range(0, 6).Select(i => Go("cell" + i, i % 3 - 1, 2 - i / 3, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(Level021Square)).Under(c.minigame).GetComponent<Level021Square>()).ToArray();
			c.arrSquare = cells.Select(s => s.gameObject).ToArray();
			cells[1].сellEmpty = cells[4].сellEmpty = true;
			foreach (Level021Square s in cells) {
				s.GetComponent<SpriteRenderer>().sortingOrder = 3;
			}
		});
		Play.Tap(cup);
		Play.Tap(button);
		Assert.False(c.waterInCooler.activeSelf);
		Play.Drag(cup, At(stand));
		Play.Tap(button);
		Assert.True(c.cupInCooler.activeSelf && c.waterInCooler.activeSelf);
		Play.Run(1.1f);
		Play.Tap(c.cupInCooler);
		Play.Drag(c.cupInCooler, At(c.flower));
		Assert.True(c.cupInFlower.activeSelf);
		Play.Run(5.6f);
		Assert.True(c.card.GetComponent<BoxCollider2D>().enabled);
		Play.Tap(c.card);
		Play.Drag(c.card, At(pc));
		Play.Tap(c.minigameOnPC);
		Assert.True(c.minigame.activeSelf);
		foreach (Level021Square s in cells.Where(s => !s.сellEmpty)) {
			Play.Tap(s.gameObject);
		}
		Assert.False(cells[0].GetComponent<BoxCollider2D>().enabled);
		Play.Run(3.6f);
		Assert.False(c.minigame.activeSelf);
		Assert.True(exit.isOpen);
	}
}
