using System.Linq;
using UnityEngine;
using Xunit;

public class Levels023_032Tests {
	/// <summary>
	/// The scene's touch-down wiring (a held stick), which TouchListener, running on release, lacks.
	/// </summary>
	static GameObject Off (GameObject go) {
		go.SetActive(false);
		return go;
	}

	static T Items<T> () where T : Component, new() {
		return Play.Make("Items", 0, 0, typeof(AudioSource)).AddComponent<T>();
	}

	static AudioSource Sound (Component c) {
		return c.gameObject.AddComponent<AudioSource>();
	}

	static GameObject Sized (GameObject go, float size) {
		go.Add<BoxCollider2D>().size = new Vector2(size, size);
		return go;
	}

	static TouchListener Button (string name, float x, float y, MonoBehaviour level, string method, params object[] args) {
		return Play.Make(name, x, y, typeof(BoxCollider2D), typeof(TouchListener)).GetComponent<TouchListener>().Wire(level, method, args);
	}

	static Inventory Bag (int slots) {
		Inventory inv = Play.Make("Inventory", 0, -4, typeof(Inventory)).GetComponent<Inventory>();
		inv.getEntity = Enumerable.Range(0, slots).Select(i => Play.Make("Slot", i - 2, -4, typeof(InventorySlot)).GetComponent<InventorySlot>()).ToArray();
		return inv;
	}

	[Fact]
	public void Level023_LockThiefUmbrella () {
		Level023Controller c = null;
		Exit exit = null;
		TouchListener lck = null, shelf = null, half = null;
		GameObject umbrella = null;
		Play.Scene(() => {
			exit = Play.Door();
			c = Items<Level023Controller>();
			c.gudokAudio = Sound(c);
			c.sirenaAudio = Sound(c);
			c.manCryAudio = Sound(c);
			Bag(1);
			c.balls = Off(Play.Make("Balls", 1, -2.5f));
			c.birds = Off(Play.Make("Birds", 0, 0));
			c.doorlock = Play.Make("Doorlock", 1, 4);
			c.triefNormal = Play.Make("Trief", 2, 1);
			TouchListener thief = Button("TriefKilled", 0, -1, c, "umbrellaToTrief");
			thief.isTouch = false;
			c.triefKilled = Off(thief.gameObject);
			c.triefKilled.AddComponent<AudioSource>();
			lck = Button("Lock", 0, 2.5f, c, "onOpenDoor");
			lck.isTouch = false;
			c.lockCollider = lck.gameObject;
			shelf = Button("Shelf", 2, -2, c, "showBalls");
			half = Button("UmbrellaHalf", -2, 1, c, "showUmbrella");
			half.gameObject.AddComponent<SpriteRenderer>().sortingOrder = 3;
			c.umbrellaHalf = half.gameObject;
			umbrella = c.umbrella = Play.Make("Umbrella", -2, 1, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(Entity));
			umbrella.GetComponent<SpriteRenderer>().enabled = false;
			umbrella.GetComponent<SpriteRenderer>().sortingOrder = 2;
		});
		Play.Tap(lck.gameObject);
		Play.Run(5.1f);
		Assert.False(c.triefKilled.activeSelf);

		Play.Tap(shelf.gameObject);
		Play.Tap(lck.gameObject);
		Play.Run(5.1f);
		Assert.True(c.triefKilled.activeSelf);
		Play.Tap(half.gameObject);
		Play.Tap(umbrella);
		Play.Drag(umbrella, c.triefKilled.transform.position);
		Assert.True(c.birds.activeSelf);
		Play.Run(3.1f);
		Assert.False(umbrella);
		Assert.False(c.doorlock.activeSelf);
		Assert.True(exit.isOpen);
	}

	[Fact]
	public void Level024_MiniGolfPowerMeter () {
		Level024Controller c = null;
		Exit exit = null;
		GameObject ball = null, stick = null;
		Play.Scene(() => {
			exit = Play.Door();
			c = Items<Level024Controller>();
			c.magicAudio = Sound(c);
			c.cup = Button("Cup", -2, 2.5f, c, "cupToBottom").gameObject;
			c.cupBottom = Off(Play.Make("CupBottom", -2, 2.5f));
			c.ballInCup = Off(Button("BallInCup", -2, 2, c, "showBall").gameObject);
			c.hockeyStick = Button("HockeyStick", 2, 2, c, "hockeyStickToInventory").gameObject;
			ball = c.ball = Play.Make("Ball", -2, -1, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(AudioSource), typeof(Level024Ball));
			Off(Play.Make("flyBall", -2, -1)).Under(ball);
			stick = c.hockeyStickLeft = Button("HockeyStickLeft", -3, -1, c, "onStickTouchUp").Wire(c, "showHockeyStickLeft").gameObject;
			stick.GetComponent<TouchListener>().eventsDown.Add(new EventDelegate(c, "onStickTouchDown"));
			foreach (GameObject go in new[] { ball, stick, c.hockeyStick }) {
				go.Add<SpriteRenderer>().enabled = false;
			}
			c.hp = Play.Make("Hp", 2.5f, 1).Under(Play.Make("Meter", 2.5f, 1));
			c.hole = Sized(Play.Make("hole", -0.68f, -1), 0.2f);
		});
		Play.Tap(c.cup);
		Play.Run(0.8f);
		Play.Tap(c.ballInCup);
		Play.Tap(c.hockeyStick);
		Play.Tap(stick);
		Assert.True(stick.GetComponent<SpriteRenderer>().enabled);

		Play.Tap(stick);
		Assert.False(stick.GetComponent<BoxCollider2D>().enabled);
		Play.Run(0.7f);
		Assert.Equal(-2f, ball.transform.position.x);
		Assert.True(stick.GetComponent<BoxCollider2D>().enabled);

		Play.Press(stick.transform.position);
		Play.Run(0.44f);
		Play.Release();
		Play.Run(0.7f);
		Assert.True(ball.GetComponent<Level024Ball>().isCollised);
		Assert.False(stick.GetComponent<BoxCollider2D>().enabled);
		Play.Run(2.7f);
		Assert.True(exit.isOpen);
	}

	[Fact]
	public void Level025_ThreeRingColours () {
		Level025Controller c = null;
		Exit exit = null;
		GameObject blue = null;
		Play.Scene(() => {
			exit = Play.Door();
			c = Items<Level025Controller>();
			c.magicAudio = Sound(c);
			c.clickAudio = Sound(c);
			c.clickAudioLoop = Sound(c);
			c.desk2 = Button("Desk", 0, -3.5f, c, "scaleMinigame").gameObject;
			c.minigame = Off(Play.Make("Minigame", 0, 0));
			c.finishCollider = Off(Play.Make("FinishCollider", 0, 0));
			GameObject[] rings = new[] { "CircleTop", "CircleCenter", "CircleBottom" }.Select((n, i) => Play.Make(n, 0, 2 - 2 * i, typeof(CircleCollider2D), typeof(TouchListener)).Under(c.minigame)).ToArray();
			foreach (GameObject r in rings) {
				r.GetComponent<TouchListener>().Wire(c, "clickToCircle", r);
			}
			c.CircleTop = rings[0];
			c.CircleCenter = rings[1];
			c.CircleBottom = rings[2];
			GameObject colliders = Off(Play.Make("Colliders", 0, -2).Under(rings[2]));
			GameObject Slot (string n, float x, float y, GameObject ring) {
				return Sized(Play.Make(n, x, y, typeof(Level025Collider)), 0.4f).Under(ring);
			}
			GameObject Piece (string n, float x, float y, GameObject ring) {
				GameObject go = Sized(Play.Make(n, x, y, typeof(SpriteRenderer), typeof(Level025Cell)), 0.3f).Under(ring);
				go.GetComponent<SpriteRenderer>().sortingOrder = 1;
				go.GetComponent<Level025Cell>().colliders = colliders;
				go.GetComponent<Level025Cell>().bottomCircle = rings[2];
				Off(Sized(Play.Make("cellCollider", x, y, typeof(Level025CellCollider)), 1.2f)).Under(go);
				return go;
			}
			c.arrTopCircleCollider = new[] { Slot("col1Top", 1, 2, rings[0]) };
			c.arrCenterCircleCollider = new[] { Slot("col1Center", 1, 0, rings[1]) };
			c.arrBottomCircleCollider = new[] { Slot("col1Bottom", 1, -2, rings[2]) };
			Slot("col1TopB", 0, 1, rings[0]);
			Piece("yellow", 1, 2, rings[0]);
			Piece("green", 1, -2, rings[2]);
			blue = Piece("blue", 0, 1, rings[0]);
		});
		Play.Tap(c.desk2);
		Play.Run(0.3f);
		Assert.True(c.minigame.activeSelf);

		Play.Tap(blue);
		Play.Run(0.6f);
		Assert.Equal(new Vector3(0, 1, 0), blue.transform.position);

		Play.Tap(c.CircleCenter);
		Play.Run(0.8f);
		Play.Tap(blue);
		Play.Run(0.8f);
		Assert.Same(blue, c.arrCenterCircleCollider[0].GetComponent<Level025Collider>().collisedObj);
		Assert.True(c.finishCollider.activeSelf);
		Play.Run(3.1f);
		Assert.True(exit.isOpen);
	}

	[Fact]
	public void Level026_ToysBoyTablet () {
		Level026Controller c = null;
		GameObject stairs = null, bear = null, batteries = null;
		Play.Scene(() => {
			c = Items<Level026Controller>();
			c.clickAudio = Sound(c);
			Bag(1);
			c.boyLook = Off(Play.Make("BoyLook", -2, 2));
			c.boyLookTablet = Play.Make("BoyLookTablet", -2, 2);
			c.planshetOnBoy = Play.Make("PlanshetOnBoy", -2, 2);
			Play.Make("Boy02", -2, 2, typeof(BoxCollider2D));
			TouchListener car = Button("Car", 2, 1, c, "bateriesToCar");
			car.isTouch = false;
			c.car = car.gameObject;
			c.stairsInCar = Off(Play.Make("Stairs", 2, 1)).Under(c.car);
			c.lights = Off(Play.Make("Lights", 2, 1)).Under(c.car);
			c.planshetOnTable = Off(Button("PlanshetOnTable", 0, 0, c, "clickToPlanshet").gameObject);
			c.bigPlanshet = Off(Play.Make("BigPlanshet", 0, 0));
			c.digitalLock = Off(Play.Make("DigitalLock", 0, 0));
			stairs = Play.Make("Stairs", 0, -2, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(DragListener), typeof(Level026Igrushki));
			bear = Play.Make("Bear", 1.5f, -2, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(DragListener), typeof(Level026Igrushki));
			batteries = Play.Make("Batteries", -1.5f, -2, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(Entity));
			batteries.GetComponent<SpriteRenderer>().sortingOrder = 2;
		});
		Play.Drag(bear, new Vector3(-2, 2, 0));
		Play.Run(2.3f);
		Assert.Equal(new Vector3(1.5f, -2, 0), bear.transform.position);
		Assert.True(c.boyLookTablet.activeSelf);
		Assert.False(c.planshetOnTable.activeSelf);

		Play.Tap(batteries);
		Play.Drag(batteries, c.car.transform.position);
		Assert.True(c.lights.activeSelf);
		Play.Drag(stairs, c.car.transform.position);
		Assert.True(c.stairsInCar.activeSelf);
		Assert.False(stairs.activeSelf);
		Play.Drag(bear, new Vector3(-2, 2, 0));
		Play.Run(0.7f);
		Assert.False(c.car.activeSelf);
		Play.Tap(c.planshetOnTable);
		Assert.True(c.bigPlanshet.activeSelf);
		Assert.True(c.digitalLock.activeSelf);
	}

	[Fact]
	public void Level027_GuitarsHockeyShotKey () {
		Level027Controller c = null;
		Exit exit = null;
		GameObject stick = null;
		Play.Scene(() => {
			exit = Play.Door();
			c = Items<Level027Controller>();
			c.swipeAudio = Sound(c);
			c.clickAudio = Sound(c);
			c.coinAudio = Sound(c);
			Bag(1);
			c.arrSrGuitars = new[] { new Sprite(), new Sprite(), new Sprite(), new Sprite() };
			c.guitar = Button("Guitar", 2, -2, c, "clickToGuitar").gameObject;
			c.guitar.AddComponent<SpriteRenderer>();
			c.ball = Play.Make("Ball", -1, -2, typeof(SpriteRenderer), typeof(AudioSource));
			Off(Play.Make("flyBall", -1, -2)).Under(c.ball);
			stick = c.hockeyStick = Button("HockeyStick", -2, -2, c, "onStickTouchUp").gameObject;
			stick.AddComponent<SpriteRenderer>();
			stick.GetComponent<TouchListener>().eventsDown.Add(new EventDelegate(c, "onStickTouchDown"));
			c.hp = Play.Make("Hp", 2.5f, 1).Under(Play.Make("Meter", 2.5f, 1));
			c.toolbar = Off(Play.Make("Toolbar", 2.5f, 1));
			c.alveolusColl = Play.Make("Alveolus", 2, -0.7f);
			c.fan = Play.Make("Fan", -2, 3);
			c.key = Off(Play.Make("Key", 1, 1, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(Entity)));
			c.key.GetComponent<SpriteRenderer>().sortingOrder = 3;
			c.key.GetComponent<Entity>().clickToPickUp = false;
			TouchListener doorlock = Button("Doorlock", 0, 2.5f, c, "openDoor");
			doorlock.isTouch = false;
			c.doorlock = doorlock.gameObject;
		});
		for (int i = 0; i < 3; i++) {
			Play.Tap(c.guitar);
			Play.Run(0.15f);
		}
		Assert.Same(c.arrSrGuitars[3], c.guitar.GetComponent<SpriteRenderer>().sprite);

		Play.Tap(stick);
		Assert.False(stick.GetComponent<BoxCollider2D>().enabled);
		Play.Run(1.3f);
		Assert.Equal(new Vector3(-1, -2, 0), c.ball.transform.position);
		Assert.True(stick.GetComponent<BoxCollider2D>().enabled);

		Play.Press(stick.transform.position);
		Play.Run(0.66f);
		Play.Release();
		Play.Run(2.7f);
		Assert.False(c.guitar.GetComponent<BoxCollider2D>().enabled);
		Play.Tap(c.key);
		Play.Drag(c.key, c.doorlock.transform.position);
		Assert.False(c.doorlock.activeSelf);
		Play.Run(1.1f);
		Assert.True(exit.isOpen);
	}

	[Fact]
	public void Level028_NumberGridSums () {
		Level028Controller c = null;
		Exit exit = null;
		float[] xs = { -1.3f, -0.65f, 0, 0.65f, 1.3f }, ys = { -0.5f, 0.25f, 1, 1.75f, 2.5f };
		Play.Scene(() => {
			exit = Play.Door();
			c = Items<Level028Controller>();
			c.magicAudio = Sound(c);
			c.clickAudio = Sound(c);
			c.deskCollider = Off(Play.Make("DeskCollider", 0, 1));
			GameObject Num (float x, float y, int n) {
				GameObject go = Play.Make("Number", x, y, typeof(SpriteRenderer), typeof(Level028Button));
				Play.Make("Text", x, y, typeof(UnityEngine.UI.Text)).Under(Play.Make("Canvas", x, y).Under(go)).GetComponent<UnityEngine.UI.Text>().text = n.ToString();
				return go;
			}
			c.arrButtons = Enumerable.Range(0, 25).Select(i => Sized(Num(xs[i % 5], ys[i / 5], 1), 0.6f)).ToArray();
			c.arrPassesHor = Enumerable.Range(0, 10).Select(i => Num(xs[i / 2], i % 2 == 0 ? 3.2f : -1.2f, 4)).ToArray();
			c.arrPassesVer = Enumerable.Range(0, 10).Select(i => Num(i % 2 == 0 ? -2 : 2, ys[4 - i / 2], 4)).ToArray();
		});
		for (int i = 0; i < 4; i++) {
			Play.Tap(c.arrButtons[i * 6]);
		}
		Play.Tap(c.arrButtons[19]);
		Play.Run(0.3f);
		Assert.Equal(Color.green, c.arrPassesHor[8].GetComponent<SpriteRenderer>().color);
		Assert.Equal(Color.white, c.arrPassesVer[2].GetComponent<SpriteRenderer>().color);
		Assert.False(c.deskCollider.activeSelf);

		Play.Tap(c.arrButtons[19]);
		Play.Tap(c.arrButtons[24]);
		Assert.True(c.deskCollider.activeSelf);
		Play.Run(4.1f);
		Assert.True(exit.isOpen);
	}

	[Fact]
	public void Level029_JigsawRotateArrow () {
		Level029Controller c = null;
		Exit exit = null;
		GameObject a = null, b = null, slotB = null;
		Play.Scene(() => {
			exit = Play.Door();
			c = Items<Level029Controller>();
			c.magicAudio = Sound(c);
			c.clickAudio = Sound(c);
			c.minigame = Play.Make("Minigame", 0, 0);
			c.picture = Off(Play.Make("Picture", 0, 2));
			c.arrow = Sized(Play.Make("Arrow", -5, -5, typeof(Level029Arrows)), 0.5f);
			a = Sized(Play.Make("PieceA", -1.5f, -2, typeof(SpriteRenderer), typeof(DragListener), typeof(Level029Piece)), 0.8f).Under(c.minigame);
			b = Sized(Play.Make("PieceB", 1.5f, -2, typeof(SpriteRenderer), typeof(DragListener), typeof(Level029Piece)), 0.8f).Under(c.minigame);
			b.transform.rotation = Quaternion.Euler(0, 0, 270);
			c.pieces = new[] { a, b };
			Play.Make("SlotPieceA", -1, 2, typeof(SpriteRenderer), typeof(BoxCollider2D)).GetComponent<SpriteRenderer>().enabled = false;
			slotB = Play.Make("SlotPieceB", 1, 2, typeof(SpriteRenderer), typeof(BoxCollider2D));
			slotB.GetComponent<SpriteRenderer>().enabled = false;
		});
		Play.Drag(b, slotB.transform.position);
		Play.Run(0.4f);
		Assert.Equal(new Vector3(1.5f, -2, 0), b.transform.position);
		Assert.False(slotB.GetComponent<SpriteRenderer>().enabled);

		Play.Tap(c.arrow);
		Play.Drag(b, slotB.transform.position);
		Assert.True(slotB.GetComponent<SpriteRenderer>().enabled);
		Assert.False(b.activeSelf);
		Play.Drag(a, new Vector3(-1, 2, 0));
		Assert.True(c.picture.activeSelf);
		Play.Run(4.4f);
		Assert.True(exit.isOpen);
	}

	[Fact]
	public void Level030_SlidingBlocks () {
		Level030Contoller c = null;
		Exit exit = null;
		GameObject main = null, blocker = null;
		Play.Scene(() => {
			exit = Play.Door();
			c = Items<Level030Contoller>();
			c.magicAudio = Sound(c);
			c.swipeAudio = Sound(c);
			main = c.mainBlock = Sized(Play.Make("mainButton", -0.96f, 0, typeof(Level030Button)), 0.9f);
			main.AddComponent<Rigidbody2D>().isKinematic = true;
			Sized(Play.Make("mainButtonFinishCollider", -0.96f, 0), 0.5f).Under(main);
			blocker = Sized(Play.Make("Button1", 0.96f, 0, typeof(Level030Button)), 0.9f);
			c.arrBlocks = new[] { main, blocker };
			Sized(Play.Make("TopCollider", 0.96f, 0.96f), 0.9f);
			Sized(Play.Make("Finish", 1.92f, 0, typeof(Level033FinishChecker)), 0.5f);
		});
		c.swipeTop(blocker);
		Play.Run(0.4f);
		Assert.Equal(new Vector3(0.96f, 0, 0), blocker.transform.position);

		c.swipeBottom(blocker);
		Play.Run(0.4f);
		for (int i = 0; i < 3; i++) {
			c.swipeRight(main);
			Play.Run(0.4f);
		}
		Assert.True(c.isFinish);
		Play.Run(3.6f);
		Assert.True(exit.isOpen);
	}

	[Fact]
	public void Level031_RotatingIconPairs () {
		Level031Controller c = null;
		Exit exit = null;
		GameObject[] icons = null;
		Play.Scene(() => {
			exit = Play.Door();
			c = Items<Level031Controller>();
			c.magicAudio = Sound(c);
			c.clickAudio = Sound(c);
			icons = c.arrIcons = Enumerable.Range(0, 3).Select(i => Play.Make("Icon", 1.5f * i - 1.5f, 0, typeof(CircleCollider2D), typeof(Level031Icon))).ToArray();
			for (int i = 0; i < 3; i++) {
				icons[i].transform.rotation = Quaternion.Euler(0, 0, i == 1 ? 270 : 315);
				icons[i].GetComponent<Level031Icon>().secondIcon = icons[(i + 1) % 3];
			}
		});
		Play.Tap(icons[0]);
		Play.Tap(icons[1]);
		Play.Run(0.5f);
		Assert.Equal(new[] { 0f, 315, 315 }, icons.Select(g => g.transform.rotation.eulerAngles.z));

		Play.Tap(icons[1]);
		Play.Run(0.5f);
		Assert.False(icons[0].GetComponent<CircleCollider2D>().enabled);
		Play.Run(4);
		Assert.True(exit.isOpen);
	}

	[Fact]
	public void Level032_BleachSpotsCook () {
		Level032Controller c = null;
		Exit exit = null;
		GameObject bleach = null, radio = null;
		GameObject[] pieces = null, spots = null, tools = null;
		AudioSource bg = null;
		Play.Scene(() => {
			exit = Play.Door();
			c = Items<Level032Controller>();
			c.magicAudio = Sound(c);
			c.audioDoor = Sound(c);
			bg = Play.Make("BgSound", 0, 0, typeof(AudioSource)).GetComponent<AudioSource>();
			bg.tag = "BgSoundObject";
			bg.loop = true;
			bg.Play();
			Bag(2);
			pieces = Enumerable.Range(0, 2).Select(i => Play.Make("Piece", i - 2, -2, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(Entity))).ToArray();
			foreach (GameObject p in pieces) {
				p.GetComponent<Entity>().Wire(c, "entityToInvenory");
			}
			bleach = c.bleachWithSponge = Off(Play.Make("Bleach", 2, -2, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(Entity)));
			bleach.GetComponent<SpriteRenderer>().sortingOrder = 2;
			spots = Enumerable.Range(0, 6).Select(i => Sized(Play.Make("Spot", i - 2.5f, 1, typeof(TouchListener)), 0.8f)).ToArray();
			foreach (GameObject spot in spots) {
				spot.GetComponent<TouchListener>().Wire(c, "removeSpot", spot).isTouch = false;
			}
			radio = Button("Radio", 2, -1, c, "playMusik").gameObject;
			c.musik = Off(Play.Make("Musik", 2, -1));
			c.cook1 = Play.Make("Cook01", 0, 2.5f);
			c.cook2 = Off(Play.Make("Cook02", 0, 2.5f, typeof(BoxCollider2D)));
			c.cook2.GetComponent<BoxCollider2D>().enabled = false;
			GameObject scoop = Off(Play.Make("ScoopOnCook", 0, 2.5f)).Under(c.cook2), blade = Off(Play.Make("BladeOnCook", 0, 2.5f)).Under(c.cook2);
			tools = new[] { "Scoop", "Blade" }.Select((n, i) => Play.Make(n, i - 2, -1, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(DragListener), typeof(Level032Objects))).ToArray();
			foreach (GameObject t in tools) {
				t.GetComponent<Level032Objects>().Set("scoop", scoop).Set("blade", blade);
			}
		});
		Play.Tap(pieces[0]);
		Play.Tap(pieces[1]);
		Play.Run(1.1f);
		Assert.False(pieces[0]);
		Assert.Same(bleach, Object.FindObjectOfType<Inventory>().getEntity[0].get().gameObject);

		for (int i = 0; i < 6; i++) {
			if (i == 3 || i == 4) {
				Play.Tap(radio);
				Assert.Equal(i == 4, c.cook2.activeSelf);
			}
			Play.Drag(bleach, spots[i].transform.position);
			Assert.False(spots[i].activeSelf);
		}
		Assert.False(bg.isPlaying);
		Play.Run(0.1f);
		Assert.False(bleach);
		foreach (GameObject t in tools) {
			Play.Drag(t, c.cook2.transform.position);
		}
		Play.Run(2.6f);
		Assert.True(exit.isOpen);
	}
}
