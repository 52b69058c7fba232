/*
 * Tests for levels 73 to 100 of a puzzle game, driven through the static helpers of Play. Each
 * test builds its scene inside a Scene callback and wires the created objects to the level
 * controller's fields. It then feeds simulated taps, drags, swipes or tilt and advances time with
 * Run, asserting positions, scales and active flags along the way. Locals are declared null
 * outside the callback and assigned inside it, so the assertions that follow can reach them. Most
 * tests end by dropping a key on a doorlock wired to the controller's openDoor and checking that
 * the exit opens.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static Play;

public class Levels073_100Tests {
	[Fact]
	public void Level073_TiltShowsNumberAndHidesPassword () {
		GameObject password = null, number = null;
		Scene(() => {
			Level073Toolbar bar = Make("Toolbar", 0, 0, typeof(Level073Toolbar)).GetComponent<Level073Toolbar>();
			bar.textPassword = password = Make("Password", 0, 1);
			bar.textNumber = number = Make("Number", 0, 1);
		});
		// With gravity mostly along -z (y 0.4, z -0.9), one second is expected to leave the number
		// collapsed to zero height and the password at full height.
		Input.acceleration = new Vector3(0, 0.4f, -0.9f);
		Run(1);
		Assert.Equal(0, number.transform.localScale.y);
		Assert.Equal(1, password.transform.localScale.y);
		// Tilting so y dominates (0.9 against -0.4) must swap the two within half a second, so the
		// toolbar's tilt check and its transition time both feed these exact 0 and 1 values.
		Input.acceleration = new Vector3(0, 0.9f, -0.4f);
		Run(0.5f);
		Assert.Equal(1, number.transform.localScale.y);
		Assert.Equal(0, password.transform.localScale.y);
	}

	[Fact]
	public void Level075_MatchLightsGasIceMeltsKeyOpensDoor () {
		Exit exit = null;
		GameObject box = null, match = null, fire = null, fireGas = null, ice = null, key = null, doorlock = null;
		Scene(() => {
			exit = Door();
			Bag(1);
			Level075Controller level = Level<Level075Controller>();
			// Tapping the matches box calls matchesToBottom with the box itself; after 0.6 s the
			// box is expected at exactly (1.05, -1.34).
			box = Make("Matches", 2, -3, typeof(BoxCollider2D), typeof(TouchListener));
			box.GetComponent<TouchListener>().Wire(level, "matchesToBottom", box);
			match = level.match = Make("Match", 0, -1, typeof(BoxCollider2D), typeof(DragListener), typeof(Level075Match)).Off();
			GameObject head = Make("MatchHead", 0, -0.6f, typeof(BoxCollider2D), typeof(Level075MatchCol)).Under(match);
			// The head's collider is shrunk to 0.2 so that only the head, not the whole match,
			// touches the strike and gas colliders.
			head.GetComponent<BoxCollider2D>().size = new Vector2(0.2f, 0.2f);
			fire = Make("Fire", 0, -0.5f).Under(match).Off();
			GameObject sparks = Make("Sparks", 0, -0.6f).Under(match).Off();
			fireGas = Make("FireGas", 2, 0.4f, typeof(BoxCollider2D)).Off();
			Level075Match m = match.GetComponent<Level075Match>();
			m.sparks = sparks;
			m.fire = fire;
			m.matchCollider = head;
			Level075MatchCol col = head.GetComponent<Level075MatchCol>();
			col.sparks = sparks;
			col.fireMatch = fire;
			col.fireGas = fireGas;
			col.match = match;
			// These two colliders sit at y -0.6, the head's starting height, so dragging the match
			// sideways to x -2 or x 2 brings the head onto them.
			Make("matchCol", -2, -0.6f, typeof(BoxCollider2D));
			Make("gasCollider", 2, -0.6f, typeof(BoxCollider2D));
			ice = Make("Ice", 0, 2, typeof(BoxCollider2D), typeof(DragListener), typeof(Level075Ice));
			key = Item("key", 0, 2).Under(ice);
			// The key's collider stays off while it is held in the ice, so tapping it then does
			// nothing.
			key.GetComponent<BoxCollider2D>().enabled = false;
			doorlock = level.doorlock = Button("Doorlock", -2, 2, level, "openDoor", key).gameObject;
		});
		Tap(box);
		Run(0.6f);
		Assert.Equal(new Vector3(1.05f, -1.34f, 0), box.transform.position);
		// An unlit match dropped on the gas must not light it; striking comes first.
		Drag(match, new Vector3(2, -1, 0));
		Assert.False(fireGas.activeSelf);
		Run(0.3f);
		// Striking: press on the match, move it onto the strike collider at x -2, then rub a
		// little further before releasing.
		Press(match.transform.position);
		Move(new Vector3(-2, -1, 0));
		Move(new Vector3(-2.3f, -1, 0), 3);
		Release();
		Run(0.5f);
		Assert.True(fire.activeSelf);
		// Once lit, the match dropped on the gas turns the gas fire on and the match itself
		// disappears.
		Drag(match, new Vector3(2, -1, 0));
		Assert.True(fireGas.activeSelf);
		Assert.False(match.activeSelf);
		// The ice is dragged onto the burning gas; the 1.1 s wait gives it time to melt before the
		// key is tapped.
		Drag(ice, fireGas.transform.position);
		Run(1.1f);
		Tap(key);
		Drag(key, doorlock.transform.position);
		Assert.False(doorlock.activeSelf);
		Run(1.1f);
		Assert.True(exit.isOpen);
	}

	[Fact]
	public void Level090_WeightsStartClockBirdBringsKey () {
		Exit exit = null;
		GameObject clock = null, key = null, doorlock = null, icon = null;
		Level090Controller level = null;
		Scene(() => {
			exit = Door();
			Bag(1);
			level = Level<Level090Controller>();
			icon = Button("ClockIcon", 2, 0, level, "showClock").gameObject;
			clock = level.clockContainer = Make("Clock", 0, 0).Off();
			// Only the left weight gets a collider and a swipe handler, in the last of the four
			// slots, so only a downward swipe on it reaches swipePolzunok.
			level.leftPozunok = Make("WeightLeft", -1, 0, typeof(BoxCollider2D)).Under(clock).Swipes(level, null, null, null, "swipePolzunok");
			level.rightPolzunok = Make("WeightRight", 1, 0).Under(clock);
			level.mayatnik = Make("Pendulum", 0, -1, typeof(Animator)).Under(clock);
			level.littleMayatnik = Make("LittlePendulum", 0, 1, typeof(Animator)).Under(clock);
			level.clockDoor = Make("ClockDoor", 0, 2, typeof(Animator)).Under(clock);
			level.bird = Make("Bird", 0, 2).Under(clock).Off();
			key = Item("Key", 0, 2).Under(level.bird);
			key.GetComponent<Entity>().Wire(level, "clickToKey");
			// Animators start disabled so the test can detect that the level turns the clock
			// door's animator on.
			foreach (GameObject a in new[] { level.mayatnik, level.littleMayatnik, level.clockDoor }) {
				a.GetComponent<Animator>().enabled = false;
			}
			doorlock = level.doorlock = Button("Doorlock", -2, 2, level, "openDoor", key).gameObject;
		});
		Tap(icon);
		Assert.True(clock.activeSelf);
		Swipe(level.leftPozunok, 0, -1);
		Run(2.1f);
		// After 2.1 s the left weight must have slid from y 0 to y -0.7, compared to 4 decimal
		// places.
		Assert.Equal(-0.7f, level.leftPozunok.transform.position.y, 4);
		Assert.True(level.clockDoor.GetComponent<Animator>().enabled);
		Tap(key);
		// Tapping the key in the bird closes the clock view as well as collecting the key.
		Assert.False(clock.activeSelf);
		Drag(key, doorlock.transform.position);
		Run(1.1f);
		Assert.True(exit.isOpen);
	}

	[Fact]
	public void Level091_BallSlidesOverDiamonds () {
		Exit exit = null;
		GameObject ball = null, swipe = null;
		GameObject[] diamonds = null;
		Level091Controller level = null;
		Scene(() => {
			exit = Door();
			level = Level<Level091Controller>("Desk");
			// With moveDistance 1 the layout below uses whole-unit steps.
			level.moveDistance = 1;
			swipe = level.swipeCollider = Make("SwipeCollider", 0, 0, typeof(BoxCollider2D)).Swipes(level, "swipeLeft", "swipeRight", "swipeTop", "swipeBottom");
			diamonds = level.arrDiamonds = new[] { Make("lunka1", 0, 0, typeof(BoxCollider2D)), Make("lunka2", 1, 2, typeof(BoxCollider2D)) };
			Make("orangeSquare1", 0, 3, typeof(BoxCollider2D));
			Make("orangeSquare2", 3, 2, typeof(BoxCollider2D));
			ball = level.ball = Make("Ball", 0, -2, typeof(CircleCollider2D), typeof(Level091Ball));
			ball.GetComponent<CircleCollider2D>().radius = 0.4f;
			// The probe is 0.2 wide and 10 tall, offset up by 5, so as built it covers the 10
			// units above the ball's centre.
			GameObject probe = Make("BallCollider", 0, -2, typeof(BoxCollider2D), typeof(Level091BallCollider)).Under(ball);
			probe.GetComponent<BoxCollider2D>().size = new Vector2(0.2f, 10);
			probe.GetComponent<BoxCollider2D>().offset = new Vector2(0, 5);
			ball.GetComponent<Level091Ball>().ballCollider = probe.Off();
		});
		Run(0.1f);
		// A left swipe from (0, -2) is expected to leave the ball where it is, and the swipe
		// collider stays on.
		Swipe(swipe, -1, 0);
		Run(0.3f);
		Assert.Equal(new Vector3(0, -2, 0), ball.transform.position);
		Assert.True(swipe.activeSelf);
		// Swiping up runs over the diamond at (0, 0) and stops at (0, 2), one unit short of
		// orangeSquare1 at (0, 3).
		Swipe(swipe, 0, 1);
		Run(0.6f);
		Assert.Equal(new Vector3(0, 2, 0), ball.transform.position);
		// Swiping right from (0, 2) crosses the diamond at (1, 2) on the way to orangeSquare2 at
		// (3, 2), so both diamonds end up off.
		Swipe(swipe, 1, 0);
		Run(0.6f);
		Assert.False(diamonds[0].activeSelf || diamonds[1].activeSelf);
		// Three seconds after the last diamond the swipe collider is turned off and the exit
		// opens.
		Run(3);
		Assert.False(swipe.activeSelf);
		Assert.True(exit.isOpen);
	}

	[Fact]
	public void Level092_OpenDoorFlattensHouses () {
		Exit exit = null;
		GameObject[] houses = null;
		Scene(() => {
			exit = Door();
			Level092Controller level = Level<Level092Controller>();
			houses = new[] { level.dom1 = Make("Dom1", -2, 0), level.dom2 = Make("Dom2", 0, 0), level.dom3 = Make("Dom3", 2, 0) };
			// The exit is wired to onOpenDoor, so opening the door is what flattens the houses.
			exit.Wire(level, "onOpenDoor");
		});
		Run(1);
		// Before the door opens, the houses keep unit scale even after a second of running.
		Assert.Equal(Vector3.one, houses[0].transform.localScale);
		exit.open();
		Run(0.5f);
		Assert.True(exit.isOpen);
		// Each house ends with zero x and z scale and full height.
		Assert.All(houses, h => Assert.Equal(new Vector3(0, 1, 0), h.transform.localScale));
	}

	[Fact]
	public void Level093_UmbrellaInBucketCleanerFetchesKey () {
		Exit exit = null;
		GameObject cleaner = null, umbrella = null, key = null, big = null, keyItem = null, doorlock = null;
		Scene(() => {
			exit = Door();
			Bag(1);
			Level093Controller level = Level<Level093Controller>();
			cleaner = level.cleaner = Make("Cleaner", -2, -2, typeof(Animator), typeof(PolygonCollider2D), typeof(Level093CleverCleaner));
			umbrella = Make("Umbrella", 0, -2, typeof(BoxCollider2D), typeof(DragListener), typeof(Level093Umbrella));
			umbrella.GetComponent<Level093Umbrella>().umbrellaPart = Make("UmbrellaPart", 2, 0.5f).Off();
			Make("Bucket", 2, 0, typeof(BoxCollider2D));
			key = Make("key", 2, -2, typeof(BoxCollider2D));
			big = level.cleanerBig = Make("CleanerBig", 0, 1).Off();
			keyItem = Item("Key", 0, 1).Under(big);
			keyItem.GetComponent<Entity>().Wire(level, "clickToKey");
			Level093CleverCleaner c = cleaner.GetComponent<Level093CleverCleaner>();
			c.umbrella = umbrella;
			c.key = key;
			c.clenerBig = big;
			doorlock = level.doorlock = Button("Doorlock", -2, 2, level, "openDoor", keyItem).gameObject;
		});
		Animator route = cleaner.GetComponent<Animator>();
		// This first tap comes before the umbrella is placed; the later assertion that the only
		// trigger is start shows it fired nothing.
		Tap(cleaner);
		// The umbrella dropped on the bucket at (2, 0) is expected to vanish.
		Drag(umbrella, new Vector3(2, 0, 0));
		Assert.False(umbrella.activeSelf);
		Tap(cleaner);
		Assert.Equal(new List<string> { "start" }, route.triggers);
		// Nine seconds pass before the next tap; that tap must set toKey as the second trigger.
		Run(9);
		Tap(cleaner);
		Assert.Equal("toKey", route.triggers[1]);
		// The test moves the cleaner onto the key directly, and the key is expected to go inactive
		// within 0.1 s.
		cleaner.transform.position = key.transform.position;
		Run(0.1f);
		Assert.False(key.activeSelf);
		Tap(cleaner);
		Assert.True(big.activeSelf);
		Tap(keyItem);
		// Taking the key hides the big cleaner and turns off the cleaner's collider, so it can't
		// be tapped again.
		Assert.False(big.activeSelf || cleaner.GetComponent<PolygonCollider2D>().enabled);
		Drag(keyItem, doorlock.transform.position);
		Run(1.1f);
		Assert.True(exit.isOpen);
	}

	[Fact]
	public void Level094_MainBlockReachesExitFreesKey () {
		Exit exit = null;
		GameObject main = null, block = null, key = null, doorlock = null;
		Level094Contoller level = null;
		Scene(() => {
			exit = Door();
			Bag(1);
			level = Level<Level094Contoller>();
			main = level.mainBlock = Make("ButtonMain", 0, 0, typeof(BoxCollider2D), typeof(Level094Button));
			// Blocks and exit cell are 0.68 apart and 0.6 wide, which leaves a 0.08 gap between
			// neighbours.
			block = Make("Button1", 0.68f, 0, typeof(BoxCollider2D), typeof(Level094Button));
			level.arrBlocks = new[] { main, block };
			foreach (GameObject b in level.arrBlocks) {
				b.Swipes(level, "swipeLeft", "swipeRight", "swipeTop", "swipeBottom", b);
			}
			foreach (GameObject b in new[] { main, block, Make("exit", 1.36f, 0, typeof(BoxCollider2D)) }) {
				b.GetComponent<BoxCollider2D>().size = new Vector2(0.6f, 0.6f);
			}
			Make("keyContainer", 0, 0);
			key = level.key = Item("Key", 1.36f, 1.5f);
			key.GetComponent<BoxCollider2D>().enabled = false;
			doorlock = level.doorlock = Button("Doorlock", -2, 2, level, "openDoor", key).gameObject;
		});
		// The main block can't move right while Button1 sits beside it.
		Swipe(main, 1, 0);
		Run(0.3f);
		Assert.Equal(Vector3.zero, main.transform.position);
		// Once Button1 is swiped down out of the row, two right swipes carry the main block onto
		// the exit cell.
		Swipe(block, 0, -1);
		Run(0.3f);
		Swipe(main, 1, 0);
		Run(0.3f);
		Swipe(main, 1, 0);
		Run(1.5f);
		// Freeing the key lets it drop from y 1.5 to y -1.4 within 1.5 s.
		Assert.Equal(-1.4f, key.transform.position.y, 4);
		Tap(key);
		Drag(key, doorlock.transform.position);
		Run(1.1f);
		Assert.True(exit.isOpen);
	}

	/// <summary>
	/// The line game's scene: the points plus1, minuse2, plus3 and minuse4 at the given places, each
	/// with its line, on a kinematic body that takes its line's overlaps, and the drag handle.
	/// </summary>
	static Level095Controller Points095 (Level095Point[] points, params Vector2[] at) {
		Level095Controller level = null;
		Scene(() => {
			Door();
			level = Level<Level095Controller>("Desk");
			level.dontClickColider = Make("DontClick", 0, 0);
			level.mainColider = Make("MainCollider", 0, 0);
			GameObject handle = Make("colliderMain", 0, -3, typeof(BoxCollider2D), typeof(Level095Collider));
			handle.GetComponent<BoxCollider2D>().size = new Vector2(0.2f, 0.2f);
			string[] names = { "plus1", "minuse2", "plus3", "minuse4" };
			for (int i = 0; i < 4; i++) {
				GameObject p = Make(names[i], at[i].x, at[i].y, typeof(SpriteRenderer), typeof(CircleCollider2D), typeof(Level095Point));
				// The point's collider radius is set to 0.2, so presses and moves count only when
				// they come close to a point's centre.
				p.AddComponent<Rigidbody2D>().isKinematic = true;
				p.GetComponent<CircleCollider2D>().radius = 0.2f;
				p.GetComponent<SpriteRenderer>().sortingOrder = 1;
				points[i] = p.GetComponent<Level095Point>();
				points[i].colliderMain = handle;
				points[i].ln1 = Make("line" + (i + 1), 0, 0, typeof(LineRenderer), typeof(PolygonCollider2D)).Under(p).GetComponent<LineRenderer>();
				points[i].ln1.positionCount = 2;
			}
			// The caller's points array is filled in place; at must hold at least four positions.
			level.arrCircles = Array.ConvertAll(points, p => p.gameObject);
		});
		// updatePointsInStart runs after Scene returns, once every point and line exists.
		level.updatePointsInStart();
		return level;
	}

	[Fact]
	public void Level095_OneStrokeLoopOfAlternatingSigns () {
		Level095Point[] points = new Level095Point[4];
		// Points sit at the corners of a square: plus1 (-1,-1), minuse2 (1,-1), plus3 (1,1),
		// minuse4 (-1,1).
		Level095Controller level = Points095(points, new Vector2(-1, -1), new Vector2(1, -1), new Vector2(1, 1), new Vector2(-1, 1));
		Run(1.1f);
		Assert.False(level.dontClickColider.activeSelf);
		// Moving from plus1 straight to plus3, the same sign, leaves plus1's line still drawing
		// but not used, and gives plus3 no line.
		Press(points[0].transform.position);
		Move(points[2].transform.position);
		Assert.True(points[0].isLn1Active && !points[0].isUsed && !points[2].isLn1Active);
		// The stroke then goes on to minuse2, plus3, minuse4 and back to plus1, alternating signs
		// to close the loop.
		foreach (int i in new[] { 1, 2, 3, 0 }) {
			Move(points[i].transform.position);
		}
		Release();
		// Release must turn the main collider off, and 3.3 s later the exit is open.
		Assert.False(level.mainColider.activeSelf);
		Run(3.3f);
		Assert.True(GameObject.Find("Exit").GetComponent<Exit>().isOpen);
	}

	[Fact]
	public void Level095_LineOnAcrossItsOwnSignCannotJoin () {
		Level095Point[] points = new Level095Point[4];
		// All four points lie on the diagonal y = x, with minuse4 at (1, 1) between minuse2 at (0,
		// 0) and plus3 at (3, 3).
		Points095(points, new Vector2(-2, -2), new Vector2(0, 0), new Vector2(3, 3), new Vector2(1, 1));
		Run(1.1f);
		Press(points[0].transform.position);
		Move(points[1].transform.position);
		Run(0.1f);
		Assert.True(points[0].isUsed && points[1].isLn1Active);
		// The new line bends off the one just drawn, then runs on along it across minuse4.
		Move(new Vector3(-0.4f, 0.4f, 0));
		Move(new Vector3(2, 2, 0));
		Run(0.1f);
		Assert.True(points[1].isLineCollised);
		Move(points[2].transform.position);
		Run(0.1f);
		Release();
		// The blocked line is dropped on release: minuse2 stays unused and plus3 gets no line.
		Assert.False(points[1].isUsed || points[2].isLn1Active);
	}

	[Fact]
	public void Level096_BoxOnGoalCell () {
		Exit exit = null;
		GameObject box = null;
		Scene(() => {
			exit = Door();
			Level096Controller level = Level<Level096Controller>("Desk");
			box = Make("box03", 0, -2, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(DragListener), typeof(Level096Box));
			// The box is pushed to z -1 after creation, and the snapped positions asserted below
			// keep that depth.
			box.transform.position = new Vector3(0, -2, -1);
			box.GetComponent<BoxCollider2D>().size = new Vector2(0.8f, 0.8f);
			level.arrBoxes = new[] { box };
			level.arrCells = new[] { Make("cell01_1", -1, 0, typeof(BoxCollider2D), typeof(Level096Cell)), Make("cell01_2", 1, 0, typeof(BoxCollider2D), typeof(Level096Cell)) };
			level.arrColliders = new[] { Make("goal", 1, 0, typeof(BoxCollider2D), typeof(Level096Colliders)).GetComponent<Level096Colliders>() };
			foreach (GameObject c in level.arrCells) {
				c.GetComponent<BoxCollider2D>().size = new Vector2(0.9f, 0.9f);
			}
		});
		Run(0.1f);
		// Dropped on the plain cell at x -1, the box snaps to its centre and keeps its collider
		// enabled.
		Drag(box, new Vector3(-1, 0, 0));
		Run(1.5f);
		Assert.Equal(new Vector3(-1, 0, -1), box.transform.position);
		Assert.True(box.GetComponent<BoxCollider2D>().enabled);
		// On the cell at x 1, which also holds the goal collider, the box's collider is turned
		// off; 3.2 s later the exit opens.
		Drag(box, new Vector3(1, 0, 0));
		Run(0.3f);
		Assert.False(box.GetComponent<BoxCollider2D>().enabled);
		Run(3.2f);
		Assert.True(exit.isOpen);
	}

	[Fact]
	public void Level097_TwelveBouncesOnMatchingColours () {
		Exit exit = null;
		GameObject ball = null, left = null;
		UILabel score = null;
		string[] names = { "red", "blue", "orange", "pink", "green", "yellow" };
		// Colours are listed in the same order as names, so an index into either list means the
		// same wheel slot.
		List<Color> colors = new List<Color> { Color.red, new Color(0, 0, 1, 1), new Color(1, 0.5f, 0, 1), new Color(1, 0.7f, 0.8f, 1), Color.green, new Color(1, 1, 0, 1) };
		Action build = () => {
			exit = Door();
			Make("ScenesManager", 0, 0, typeof(ScenesManager), typeof(RestartLevel));
			Level097Controller level = Level<Level097Controller>();
			level.colorWheel = Make("ColorWheel", 0, -3);
			for (int k = 0; k < 6; k++) {
				// Slot k sits at 90 + 60k degrees on a unit circle around (0, -3): k = 0 is at (0,
				// -2), the top, and k = 1 at about (-0.87, -2.5).
				double a = (90 + 60 * k) * Math.PI / 180;
				Make("color" + names[k], (float)Math.Cos(a), -3 + (float)Math.Sin(a), typeof(BoxCollider2D)).Under(level.colorWheel).GetComponent<BoxCollider2D>().size = new Vector2(0.5f, 0.5f);
			}
			left = Button("Left", -2, -4.5f, level, "clickToLeft").gameObject;
			ball = Make("Ball", 0, 1, typeof(SpriteRenderer), typeof(CircleCollider2D), typeof(AudioSource), typeof(Level097Ball));
			ball.GetComponent<CircleCollider2D>().radius = 0.3f;
			ball.GetComponent<SpriteRenderer>().color = Color.red;
			Level097Ball b = ball.GetComponent<Level097Ball>();
			b.colors = colors;
			// One AudioSource serves the magic, error and spring sounds.
			b.magicAudio = b.errorAudio = b.springAudio = ball.GetComponent<AudioSource>();
			b.scoreText = score = Make("Score", 0, 3, typeof(UILabel)).GetComponent<UILabel>();
			score.text = "12";
		};
		Scene(build);
		// A single left tap before the first bounce is expected to leave the score at 12 and the
		// ball destroyed within 1.8 s; the scene is then rebuilt.
		Tap(left);
		Run(1.3f);
		Assert.Equal("12", score.text);
		Run(0.5f);
		Assert.True(ball == null);
		Scene(build);
		int turns = 0;
		for (int hit = 11; hit >= 0; hit--) {
			// turns counts every left tap so far, and taps continue until (k + turns) % 6 is 0.
			// Example: a blue ball (k 1) with no taps yet gets five taps.
			for (int k = colors.IndexOf(ball.GetComponent<SpriteRenderer>().color); (k + turns) % 6 != 0; turns++) {
				Tap(left);
			}
			// At most 100 frames are stepped while waiting for the score to count down to hit.
			for (int t = 0; t < 100 && score.text != "" + hit; t++) {
				Host.Step();
			}
			Run(0.3f);
		}
		// After twelve bounces the ball is off, and the exit opens 2.5 s later.
		Assert.False(ball.activeSelf);
		Run(2.5f);
		Assert.True(exit.isOpen);
	}

	[Fact]
	public void Level100_MergeTo256OrFillTheBoard () {
		Exit exit = null;
		GameObject menu = null;
		Level100Controller level = null;
		// board rebuilds the whole scene, with value(i) setting cell i's starting number.
		Action<Func<int, int>> board = value => Scene(() => {
			exit = Door();
			menu = Make("Menu", 0, 0).Off();
			Make("Settings", 2, 4, typeof(Settings)).GetComponent<Settings>().menu = menu;
			level = Level<Level100Controller>("Desk");
			GameObject desk = level.gameObject;
			desk.Swipes(level, "goLeft", "goRight", "goTop", "goDown").Add<BoxCollider2D>();
			level.arrColor = new Color[11];
			level.arrCell = new CellLevel100[25];
			for (int i = 0; i < 25; i++) {
				// Cells run row by row from the top left: cell i sits at x = i % 5 - 2, y = 2 - i
				// / 5, so cell 7 is at (0, 1).
				CellLevel100 cell = level.arrCell[i] = Make("Cell" + i, i % 5 - 2, 2 - i / 5, typeof(CellLevel100)).Under(desk).GetComponent<CellLevel100>();
				cell.square = Make("Square", 0, 0, typeof(SpriteRenderer)).Under(cell.gameObject);
				cell.label = Make("Label", 0, 0, typeof(UILabel)).Under(cell.gameObject).GetComponent<UILabel>();
				cell.value = value(i);
			}
		});
		int[] top = { 8, 8, 4, 2, 4 };
		// The top row is 8, 8, 4, 2, 4, and the other rows alternate 32 and 64 in a checkerboard,
		// so the only equal neighbours are the two 8s.
		board(i => i < 5 ? top[i] : (i / 5 + i % 5) % 2 == 0 ? 32 : 64);
		Run(0.6f);
		Assert.False(menu.activeSelf);
		// Swiping left merges the 8s, and cell 4 is expected to hold a new 2. The menu, which the
		// level is expected to open at this point, shows up once the swipe settles.
		Swipe(level.gameObject, -1, 0);
		Run(0.2f);
		Assert.Equal(2, level.arrCell[4].value);
		Assert.True(menu.activeSelf);
		// Only the first two cells hold 128 and the rest are 0, so one left swipe merges them into
		// 256 in cell 0.
		board(i => i < 2 ? 128 : 0);
		Run(0.6f);
		Swipe(level.gameObject, -1, 0);
		Assert.Equal(256, level.arrCell[0].value);
		// The exit must still be closed at 3.4 s after the merge and open by 3.6 s.
		Run(3.4f);
		Assert.False(exit.isOpen);
		Run(0.2f);
		Assert.True(exit.isOpen);
	}
}
