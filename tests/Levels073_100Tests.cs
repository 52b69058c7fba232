using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class Levels073_100Tests {
	static Inventory Bag () {
		Inventory bag = Play.Make("Inventory", 0, -4, typeof(Inventory)).GetComponent<Inventory>();
		bag.getEntity = new[] { Play.Make("Slot", -2, -4, typeof(InventorySlot)).Under(bag.gameObject).GetComponent<InventorySlot>() };
		return bag;
	}

	static GameObject Lock (MonoBehaviour level) {
		GameObject doorlock = Play.Make("Doorlock", -2, 2, typeof(BoxCollider2D), typeof(TouchListener));
		doorlock.GetComponent<TouchListener>().Wire(level, "openDoor").isTouch = false;
		return doorlock;
	}

	static GameObject Item (string name, float x, float y) {
		GameObject item = Play.Make(name, x, y, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(Entity));
		item.GetComponent<SpriteRenderer>().sortingOrder = 1;
		return item;
	}

	[Fact]
	public void Level073_TiltShowsNumberAndHidesPassword () {
		GameObject password = null, number = null;
		Play.Scene(() => {
			Level073Toolbar bar = Play.Make("Toolbar", 0, 0, typeof(Level073Toolbar)).GetComponent<Level073Toolbar>();
			bar.textPassword = password = Play.Make("Password", 0, 1);
			bar.textNumber = number = Play.Make("Number", 0, 1);
		});
		Input.acceleration = new Vector3(0, 0.4f, -0.9f);
		Play.Run(1);
		Assert.Equal(0, number.transform.localScale.y);
		Assert.Equal(1, password.transform.localScale.y);
		Input.acceleration = new Vector3(0, 0.9f, -0.4f);
		Play.Run(0.5f);
		Assert.Equal(1, number.transform.localScale.y);
		Assert.Equal(0, password.transform.localScale.y);
	}

	[Fact]
	public void Level075_MatchLightsGasIceMeltsKeyOpensDoor () {
		Exit exit = null;
		GameObject box = null, match = null, fire = null, fireGas = null, ice = null, key = null, doorlock = null;
		Play.Scene(() => {
			exit = Play.Door();
			Bag();
			Level075Controller level = Play.Make("Items", 0, 0, typeof(AudioSource), typeof(Level075Controller)).GetComponent<Level075Controller>();
			doorlock = level.doorlock = Lock(level);
			box = Play.Make("Matches", 2, -3, typeof(BoxCollider2D), typeof(TouchListener));
			box.GetComponent<TouchListener>().Wire(level, "matchesToBottom", box);
			match = level.match = Play.Make("Match", 0, -1, typeof(BoxCollider2D), typeof(DragListener), typeof(Level075Match));
			GameObject head = Play.Make("MatchHead", 0, -0.6f, typeof(BoxCollider2D), typeof(Level075MatchCol)).Under(match);
			head.GetComponent<BoxCollider2D>().size = new Vector2(0.2f, 0.2f);
			fire = Play.Make("Fire", 0, -0.5f).Under(match);
			GameObject sparks = Play.Make("Sparks", 0, -0.6f).Under(match);
			fireGas = Play.Make("FireGas", 2, 0.4f, typeof(BoxCollider2D));
			Level075Match m = match.GetComponent<Level075Match>();
			m.sparks = sparks;
			m.fire = fire;
			m.matchCollider = head;
			Level075MatchCol col = head.GetComponent<Level075MatchCol>();
			col.sparks = sparks;
			col.fireMatch = fire;
			col.fireGas = fireGas;
			col.match = match;
			Play.Make("matchCol", -2, -0.6f, typeof(BoxCollider2D));
			Play.Make("gasCollider", 2, -0.6f, typeof(BoxCollider2D));
			ice = Play.Make("Ice", 0, 2, typeof(BoxCollider2D), typeof(DragListener), typeof(Level075Ice));
			key = Item("key", 0, 2).Under(ice);
			key.GetComponent<BoxCollider2D>().enabled = false;
			foreach (GameObject hidden in new[] { fire, sparks, fireGas, match }) {
				hidden.SetActive(false);
			}
		});
		Play.Tap(box);
		Play.Run(0.6f);
		Assert.Equal(new Vector3(1.05f, -1.34f, 0), box.transform.position);
		Play.Drag(match, new Vector3(2, -1, 0));
		Assert.False(fireGas.activeSelf);
		Play.Run(0.3f);
		Play.Press(match.transform.position);
		Play.Move(new Vector3(-2, -1, 0));
		Play.Move(new Vector3(-2.3f, -1, 0), 3);
		Play.Release();
		Play.Run(0.5f);
		Assert.True(fire.activeSelf);
		Play.Drag(match, new Vector3(2, -1, 0));
		Assert.True(fireGas.activeSelf);
		Assert.False(match.activeSelf);
		Play.Drag(ice, fireGas.transform.position);
		Play.Run(1.1f);
		Play.Tap(key);
		Play.Drag(key, doorlock.transform.position);
		Assert.False(doorlock.activeSelf);
		Play.Run(1.1f);
		Assert.True(exit.isOpen);
	}

	[Fact]
	public void Level090_WeightsStartClockBirdBringsKey () {
		Exit exit = null;
		GameObject clock = null, key = null, doorlock = null, icon = null;
		Level090Controller level = null;
		Play.Scene(() => {
			exit = Play.Door();
			Bag();
			GameObject items = Play.Make("Items", 0, 0, typeof(AudioSource), typeof(Level090Controller));
			level = items.GetComponent<Level090Controller>();
			level.clickAudio = items.AddComponent<AudioSource>();
			doorlock = level.doorlock = Lock(level);
			icon = Play.Make("ClockIcon", 2, 0, typeof(BoxCollider2D), typeof(TouchListener));
			icon.GetComponent<TouchListener>().Wire(level, "showClock");
			clock = level.clockContainer = Play.Make("Clock", 0, 0);
			level.leftPozunok = Play.Make("WeightLeft", -1, 0).Under(clock);
			level.rightPolzunok = Play.Make("WeightRight", 1, 0).Under(clock);
			level.mayatnik = Play.Make("Pendulum", 0, -1, typeof(Animator)).Under(clock);
			level.littleMayatnik = Play.Make("LittlePendulum", 0, 1, typeof(Animator)).Under(clock);
			level.clockDoor = Play.Make("ClockDoor", 0, 2, typeof(Animator)).Under(clock);
			level.bird = Play.Make("Bird", 0, 2).Under(clock);
			key = Item("Key", 0, 2).Under(level.bird);
			key.GetComponent<Entity>().Wire(level, "clickToKey");
			foreach (GameObject a in new[] { level.mayatnik, level.littleMayatnik, level.clockDoor }) {
				a.GetComponent<Animator>().enabled = false;
			}
			level.bird.SetActive(false);
			clock.SetActive(false);
		});
		Play.Tap(icon);
		Assert.True(clock.activeSelf);
		level.swipePolzunok();
		Play.Run(2.1f);
		Assert.Equal(-0.7f, level.leftPozunok.transform.position.y, 4);
		Assert.True(level.clockDoor.GetComponent<Animator>().enabled);
		Play.Tap(key);
		Assert.False(clock.activeSelf);
		Play.Drag(key, doorlock.transform.position);
		Play.Run(1.1f);
		Assert.True(exit.isOpen);
	}

	[Fact]
	public void Level091_BallSlidesOverDiamonds () {
		Exit exit = null;
		GameObject ball = null, swipe = null;
		GameObject[] diamonds = null;
		Level091Controller level = null;
		Play.Scene(() => {
			exit = Play.Door();
			GameObject desk = Play.Make("Desk", 0, 0, typeof(AudioSource), typeof(Level091Controller));
			level = desk.GetComponent<Level091Controller>();
			level.magicAudio = desk.AddComponent<AudioSource>();
			level.swipeAudio = desk.AddComponent<AudioSource>();
			level.moveDistance = 1;
			swipe = level.swipeCollider = Play.Make("SwipeCollider", 0, 0, typeof(BoxCollider2D));
			diamonds = level.arrDiamonds = new[] { Play.Make("lunka1", 0, 0, typeof(BoxCollider2D)), Play.Make("lunka2", 1, 2, typeof(BoxCollider2D)) };
			Play.Make("orangeSquare1", 0, 3, typeof(BoxCollider2D));
			Play.Make("orangeSquare2", 3, 2, typeof(BoxCollider2D));
			ball = level.ball = Play.Make("Ball", 0, -2, typeof(CircleCollider2D), typeof(Level091Ball));
			ball.GetComponent<CircleCollider2D>().radius = 0.4f;
			GameObject probe = Play.Make("BallCollider", 0, -2, typeof(BoxCollider2D), typeof(Level091BallCollider)).Under(ball);
			probe.GetComponent<BoxCollider2D>().size = new Vector2(0.2f, 10);
			probe.GetComponent<BoxCollider2D>().offset = new Vector2(0, 5);
			probe.SetActive(false);
			ball.GetComponent<Level091Ball>().ballCollider = probe;
		});
		Play.Run(0.1f);
		level.swipeLeft();
		Play.Run(0.3f);
		Assert.Equal(new Vector3(0, -2, 0), ball.transform.position);
		Assert.True(swipe.activeSelf);
		level.swipeTop();
		Play.Run(0.6f);
		Assert.Equal(new Vector3(0, 2, 0), ball.transform.position);
		level.swipeRight();
		Play.Run(0.6f);
		Assert.False(diamonds[0].activeSelf || diamonds[1].activeSelf);
		Play.Run(3);
		Assert.False(swipe.activeSelf);
		Assert.True(exit.isOpen);
	}

	[Fact]
	public void Level092_OpenDoorFlattensHouses () {
		Exit exit = null;
		GameObject[] houses = null;
		Play.Scene(() => {
			exit = Play.Door();
			Level092Controller level = Play.Make("Items", 0, 0, typeof(Level092Controller)).GetComponent<Level092Controller>();
			houses = new[] { level.dom1 = Play.Make("Dom1", -2, 0), level.dom2 = Play.Make("Dom2", 0, 0), level.dom3 = Play.Make("Dom3", 2, 0) };
			exit.Wire(level, "onOpenDoor");
		});
		Play.Run(1);
		Assert.Equal(Vector3.one, houses[0].transform.localScale);
		exit.open();
		Play.Run(0.5f);
		Assert.True(exit.isOpen);
		Assert.All(houses, h => Assert.Equal(new Vector3(0, 1, 0), h.transform.localScale));
	}

	[Fact]
	public void Level093_UmbrellaInBucketCleanerFetchesKey () {
		Exit exit = null;
		GameObject cleaner = null, umbrella = null, key = null, big = null, keyItem = null, doorlock = null;
		Play.Scene(() => {
			exit = Play.Door();
			Bag();
			Level093Controller level = Play.Make("Items", 0, 0, typeof(AudioSource), typeof(Level093Controller)).GetComponent<Level093Controller>();
			doorlock = level.doorlock = Lock(level);
			cleaner = level.cleaner = Play.Make("Cleaner", -2, -2, typeof(Animator), typeof(PolygonCollider2D), typeof(Level093CleverCleaner));
			umbrella = Play.Make("Umbrella", 0, -2, typeof(BoxCollider2D), typeof(DragListener), typeof(Level093Umbrella));
			umbrella.GetComponent<Level093Umbrella>().umbrellaPart = Play.Make("UmbrellaPart", 2, 0.5f);
			umbrella.GetComponent<Level093Umbrella>().umbrellaPart.SetActive(false);
			Play.Make("Bucket", 2, 0, typeof(BoxCollider2D));
			key = Play.Make("key", 2, -2, typeof(BoxCollider2D));
			big = level.cleanerBig = Play.Make("CleanerBig", 0, 1);
			keyItem = Item("Key", 0, 1).Under(big);
			keyItem.GetComponent<Entity>().Wire(level, "clickToKey");
			big.SetActive(false);
			Level093CleverCleaner c = cleaner.GetComponent<Level093CleverCleaner>();
			c.umbrella = umbrella;
			c.key = key;
			c.clenerBig = big;
		});
		Animator route = cleaner.GetComponent<Animator>();
		Play.Tap(cleaner);
		Play.Drag(umbrella, new Vector3(2, 0, 0));
		Assert.False(umbrella.activeSelf);
		Play.Tap(cleaner);
		Assert.Equal(new List<string> { "start" }, route.triggers);
		Play.Run(9);
		Play.Tap(cleaner);
		Assert.Equal("toKey", route.triggers[1]);
		cleaner.transform.position = key.transform.position;
		Play.Run(0.1f);
		Assert.False(key.activeSelf);
		Play.Tap(cleaner);
		Assert.True(big.activeSelf);
		Play.Tap(keyItem);
		Assert.False(big.activeSelf || cleaner.GetComponent<PolygonCollider2D>().enabled);
		Play.Drag(keyItem, doorlock.transform.position);
		Play.Run(1.1f);
		Assert.True(exit.isOpen);
	}

	[Fact]
	public void Level094_MainBlockReachesExitFreesKey () {
		Exit exit = null;
		GameObject main = null, block = null, key = null, doorlock = null;
		Level094Contoller level = null;
		Play.Scene(() => {
			exit = Play.Door();
			Bag();
			GameObject items = Play.Make("Items", 0, 0, typeof(AudioSource), typeof(Level094Contoller));
			level = items.GetComponent<Level094Contoller>();
			level.magicAudio = items.AddComponent<AudioSource>();
			level.swipeAudio = items.AddComponent<AudioSource>();
			doorlock = level.doorlock = Lock(level);
			main = level.mainBlock = Play.Make("ButtonMain", 0, 0, typeof(BoxCollider2D), typeof(Level094Button));
			block = Play.Make("Button1", 0.68f, 0, typeof(BoxCollider2D), typeof(Level094Button));
			level.arrBlocks = new[] { main, block };
			foreach (GameObject b in new[] { main, block, Play.Make("exit", 1.36f, 0, typeof(BoxCollider2D)) }) {
				b.GetComponent<BoxCollider2D>().size = new Vector2(0.6f, 0.6f);
			}
			Play.Make("keyContainer", 0, 0);
			key = level.key = Item("Key", 1.36f, 1.5f);
			key.GetComponent<BoxCollider2D>().enabled = false;
		});
		level.swipeRight(main);
		Play.Run(0.3f);
		Assert.Equal(Vector3.zero, main.transform.position);
		level.swipeBottom(block);
		Play.Run(0.3f);
		level.swipeRight(main);
		Play.Run(0.3f);
		level.swipeRight(main);
		Play.Run(1.5f);
		Assert.Equal(-1.4f, key.transform.position.y, 4);
		Play.Tap(key);
		Play.Drag(key, doorlock.transform.position);
		Play.Run(1.1f);
		Assert.True(exit.isOpen);
	}

	[Fact]
	public void Level095_OneStrokeLoopOfAlternatingSigns () {
		Exit exit = null;
		GameObject main = null;
		Level095Point[] points = new Level095Point[4];
		Level095Controller level = null;
		Play.Scene(() => {
			exit = Play.Door();
			GameObject desk = Play.Make("Desk", 0, 0, typeof(AudioSource), typeof(Level095Controller));
			level = desk.GetComponent<Level095Controller>();
			level.magicAudio = level.clickAudio = desk.AddComponent<AudioSource>();
			level.dontClickColider = Play.Make("DontClick", 0, 0);
			main = level.mainColider = Play.Make("MainCollider", 0, 0);
			GameObject handle = Play.Make("colliderMain", 0, -3, typeof(BoxCollider2D), typeof(Level095Collider));
			handle.GetComponent<BoxCollider2D>().size = new Vector2(0.2f, 0.2f);
			string[] names = { "plus1", "minuse2", "plus3", "minuse4" };
			for (int i = 0; i < 4; i++) {
				GameObject p = Play.Make(names[i], i % 3 == 0 ? -1 : 1, i < 2 ? -1 : 1, typeof(SpriteRenderer), typeof(CircleCollider2D), typeof(Level095Point));
				p.GetComponent<CircleCollider2D>().radius = 0.2f;
				p.GetComponent<SpriteRenderer>().sortingOrder = 1;
				points[i] = p.GetComponent<Level095Point>();
				points[i].colliderMain = handle;
				points[i].ln1 = Play.Make("line" + (i + 1), p.transform.position.x, p.transform.position.y, typeof(LineRenderer), typeof(PolygonCollider2D)).Under(p).GetComponent<LineRenderer>();
				points[i].ln1.positionCount = 2;
			}
			level.arrCircles = Array.ConvertAll(points, p => p.gameObject);
		});
		level.updatePointsInStart();
		Play.Run(1.1f);
		Assert.False(level.dontClickColider.activeSelf);
		Play.Press(points[0].transform.position);
		Play.Move(points[2].transform.position);
		Assert.True(points[0].isLn1Active && !points[0].isUsed && !points[2].isLn1Active);
		foreach (int i in new[] { 1, 2, 3, 0 }) {
			Play.Move(points[i].transform.position);
		}
		Play.Release();
		Assert.False(main.activeSelf);
		Play.Run(3.3f);
		Assert.True(exit.isOpen);
	}

	[Fact]
	public void Level096_BoxOnGoalCell () {
		Exit exit = null;
		GameObject box = null;
		Play.Scene(() => {
			exit = Play.Door();
			GameObject desk = Play.Make("Desk", 0, 0, typeof(AudioSource), typeof(Level096Controller));
			Level096Controller level = desk.GetComponent<Level096Controller>();
			level.magicAudio = level.clickAudio = desk.AddComponent<AudioSource>();
			box = Play.Make("box03", 0, -2, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(DragListener), typeof(Level096Box));
			box.transform.position = new Vector3(0, -2, -1);
			box.GetComponent<BoxCollider2D>().size = new Vector2(0.8f, 0.8f);
			level.arrBoxes = new[] { box };
			level.arrCells = new[] { Play.Make("cell01_1", -1, 0, typeof(BoxCollider2D), typeof(Level096Cell)), Play.Make("cell01_2", 1, 0, typeof(BoxCollider2D), typeof(Level096Cell)) };
			level.arrColliders = new[] { Play.Make("goal", 1, 0, typeof(BoxCollider2D), typeof(Level096Colliders)).GetComponent<Level096Colliders>() };
			foreach (GameObject c in level.arrCells) {
				c.GetComponent<BoxCollider2D>().size = new Vector2(0.9f, 0.9f);
			}
		});
		Play.Run(0.1f);
		Play.Drag(box, new Vector3(-1, 0, 0));
		Play.Run(1.5f);
		Assert.Equal(new Vector3(-1, 0, -1), box.transform.position);
		Assert.True(box.GetComponent<BoxCollider2D>().enabled);
		Play.Drag(box, new Vector3(1, 0, 0));
		Play.Run(0.3f);
		Assert.False(box.GetComponent<BoxCollider2D>().enabled);
		Play.Run(3.2f);
		Assert.True(exit.isOpen);
	}

	[Fact]
	public void Level097_TwelveBouncesOnMatchingColours () {
		Exit exit = null;
		GameObject ball = null, left = null;
		UILabel score = null;
		string[] names = { "red", "blue", "orange", "pink", "green", "yellow" };
		List<Color> colors = new List<Color> { Color.red, new Color(0, 0, 1, 1), new Color(1, 0.5f, 0, 1), new Color(1, 0.7f, 0.8f, 1), Color.green, new Color(1, 1, 0, 1) };
		Action build = () => {
			exit = Play.Door();
			Play.Make("ScenesManager", 0, 0, typeof(ScenesManager), typeof(RestartLevel));
			GameObject items = Play.Make("Items", 0, 0, typeof(AudioSource), typeof(Level097Controller));
			Level097Controller level = items.GetComponent<Level097Controller>();
			level.clickAudio = items.AddComponent<AudioSource>();
			level.colorWheel = Play.Make("ColorWheel", 0, -3);
			for (int k = 0; k < 6; k++) {
				double a = (90 + 60 * k) * Math.PI / 180;
				Play.Make("color" + names[k], (float)Math.Cos(a), -3 + (float)Math.Sin(a), typeof(BoxCollider2D)).Under(level.colorWheel).GetComponent<BoxCollider2D>().size = new Vector2(0.5f, 0.5f);
			}
			left = Play.Make("Left", -2, -4.5f, typeof(BoxCollider2D), typeof(TouchListener));
			left.GetComponent<TouchListener>().Wire(level, "clickToLeft");
			ball = Play.Make("Ball", 0, 1, typeof(SpriteRenderer), typeof(CircleCollider2D), typeof(AudioSource), typeof(Level097Ball));
			ball.GetComponent<CircleCollider2D>().radius = 0.3f;
			ball.GetComponent<SpriteRenderer>().color = Color.red;
			Level097Ball b = ball.GetComponent<Level097Ball>();
			b.colors = colors;
			b.magicAudio = b.errorAudio = b.springAudio = ball.GetComponent<AudioSource>();
			b.scoreText = score = Play.Make("Score", 0, 3, typeof(UILabel)).GetComponent<UILabel>();
			score.text = "12";
		};
		Play.Scene(build);
		Play.Tap(left);
		Play.Run(1.3f);
		Assert.Equal("12", score.text);
		Play.Run(0.5f);
		Assert.True(ball == null);
		Play.Scene(build);
		int turns = 0;
		for (int hit = 11; hit >= 0; hit--) {
			for (int k = colors.IndexOf(ball.GetComponent<SpriteRenderer>().color); (k + turns) % 6 != 0; turns++) {
				Play.Tap(left);
			}
			for (int t = 0; t < 100 && score.text != "" + hit; t++) {
				Host.Step();
			}
			Play.Run(0.3f);
		}
		Assert.False(ball.activeSelf);
		Play.Run(2.5f);
		Assert.True(exit.isOpen);
	}

	[Fact]
	public void Level100_MergeTo256OrFillTheBoard () {
		Exit exit = null;
		GameObject menu = null;
		Level100Controller level = null;
		Action<Func<int, int>> board = value => Play.Scene(() => {
			exit = Play.Door();
			menu = Play.Make("Menu", 0, 0);
			menu.SetActive(false);
			Play.Make("Settings", 2, 4, typeof(Settings)).GetComponent<Settings>().menu = menu;
			GameObject desk = Play.Make("Desk", 0, 0, typeof(BoxCollider2D), typeof(AudioSource), typeof(Level100Controller));
			level = desk.GetComponent<Level100Controller>();
			level.finishAudio = level.clickAudio = level.errorAudio = desk.AddComponent<AudioSource>();
			level.arrColor = new Color[11];
			level.arrCell = new CellLevel100[25];
			for (int i = 0; i < 25; i++) {
				CellLevel100 cell = level.arrCell[i] = Play.Make("Cell" + i, i % 5 - 2, 2 - i / 5, typeof(CellLevel100)).Under(desk).GetComponent<CellLevel100>();
				cell.square = Play.Make("Square", 0, 0, typeof(SpriteRenderer)).Under(cell.gameObject);
				cell.label = Play.Make("Label", 0, 0, typeof(UILabel)).Under(cell.gameObject).GetComponent<UILabel>();
				cell.value = value(i);
			}
		});
		int[] top = { 8, 8, 4, 2, 4 };
		board(i => i < 5 ? top[i] : (i / 5 + i % 5) % 2 == 0 ? 32 : 64);
		Play.Run(0.6f);
		Assert.False(menu.activeSelf);
		level.goLeft();
		Play.Run(0.2f);
		Assert.Equal(2, level.arrCell[4].value);
		Assert.True(menu.activeSelf);
		board(i => i < 2 ? 128 : 0);
		Play.Run(0.6f);
		level.goLeft();
		Assert.Equal(256, level.arrCell[0].value);
		Play.Run(3.4f);
		Assert.False(exit.isOpen);
		Play.Run(0.2f);
		Assert.True(exit.isOpen);
	}
}
