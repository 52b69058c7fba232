/*
 * Scripted play-throughs of levels 23 to 32, one test per level. Each test builds, inside the
 * Scene callback, only the objects its controller reads, stores them in the controller's fields,
 * and wires taps, drags and swipes to controller methods by name through Button, Listener, Wire
 * and Swipes. Locals are declared before Scene because the lambda fills them and the steps after
 * it need the created objects. Input is then driven with Tap, Drag, Press/Release and Swipe, time
 * is advanced with Run, and each later step only works because an earlier one changed controller
 * state. Most tests end by checking that the exit door is open.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class Levels023_032Tests {
	/// <summary>
	/// Adds a square BoxCollider2D with sides of the given size and returns the same object, so it
	/// can wrap a Make call inline; Sized(x, 0.2f) gives a 0.2 by 0.2 box.
	/// </summary>
	static GameObject Sized (GameObject go, float size) {
		go.Add<BoxCollider2D>().size = new Vector2(size, size);
		return go;
	}

	[Fact]
	public void Level023_LockThiefUmbrella () {
		// Left null here and assigned inside the Scene lambda, which captures these locals for the
		// assertions below.
		Level023Controller c = null;
		Exit exit = null;
		GameObject lck = null, shelf = null, half = null, umbrella = null;
		Scene(() => {
			exit = Door();
			c = Level<Level023Controller>();
			Bag(1);
			c.balls = Make("Balls", 1, -2.5f).Off();
			c.birds = Make("Birds", 0, 0).Off();
			c.doorlock = Make("Doorlock", 1, 4);
			c.triefNormal = Make("Trief", 2, 1);
			umbrella = c.umbrella = Item("Umbrella", -2, 1);
			// Starts inactive and, when the umbrella reaches it, calls umbrellaToTrief with the
			// umbrella as argument; the AudioSource below is added to the same object.
			c.triefKilled = Button("TriefKilled", 0, -1, c, "umbrellaToTrief", umbrella).gameObject.Off();
			c.triefKilled.AddComponent<AudioSource>();
			lck = c.lockCollider = Button("Lock", 0, 2.5f, c, "onOpenDoor").Set("isTouch", false).gameObject;
			shelf = Button("Shelf", 2, -2, c, "showBalls").gameObject;
			half = c.umbrellaHalf = Button("UmbrellaHalf", -2, 1, c, "showUmbrella").gameObject;
			half.AddComponent<SpriteRenderer>().sortingOrder = 6;
			// The umbrella begins with its sprite hidden; the UmbrellaHalf button wired to
			// showUmbrella sits at the same spot (-2, 1).
			umbrella.GetComponent<SpriteRenderer>().enabled = false;
		});
		// Tapping the lock before the shelf must not bring up the killed thief even after 5.1 s,
		// so the shelf tap is what unlocks the sequence.
		Tap(lck);
		Run(5.1f);
		Assert.False(c.triefKilled.activeSelf);

		// Same lock tap, now preceded by the shelf tap (showBalls), and this time triefKilled
		// becomes active.
		Tap(shelf);
		Tap(lck);
		Run(5.1f);
		Assert.True(c.triefKilled.activeSelf);
		// The half is tapped first, then the umbrella is tapped and dragged onto triefKilled;
		// birds appear at once, and the umbrella, the doorlock and the exit change only after 3.1
		// s.
		Tap(half);
		Tap(umbrella);
		Drag(umbrella, c.triefKilled.transform.position);
		Assert.True(c.birds.activeSelf);
		Run(3.1f);
		Assert.False(umbrella.activeSelf);
		Assert.False(c.doorlock.activeSelf);
		Assert.True(exit.isOpen);
	}

	[Fact]
	public void Level024_MiniGolfPowerMeter () {
		Level024Controller c = null;
		Exit exit = null;
		GameObject ball = null, stick = null;
		Scene(() => {
			exit = Door();
			c = Level<Level024Controller>();
			c.cup = Button("Cup", -2, 2.5f, c, "cupToBottom").gameObject;
			c.cupBottom = Make("CupBottom", -2, 2.5f).Off();
			c.ballInCup = Button("BallInCup", -2, 2, c, "showBall").gameObject.Off();
			c.hockeyStick = Button("HockeyStick", 2, 2, c, "hockeyStickToInventory").gameObject;
			ball = c.ball = Make("Ball", -2, -1, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(AudioSource), typeof(Level024Ball));
			// Inactive child of the ball, created so the controller can find it under the ball.
			Make("flyBall", -2, -1).Off().Under(ball);
			// One object takes three events: a tap calls showHockeyStickLeft, touch up calls
			// onStickTouchUp, and the touch-down delegate added next calls onStickTouchDown.
			stick = c.hockeyStickLeft = Button("HockeyStickLeft", -3, -1, c, "onStickTouchUp").Wire(c, "showHockeyStickLeft").gameObject;
			stick.GetComponent<TouchListener>().eventsDown.Add(new EventDelegate(c, "onStickTouchDown"));
			foreach (GameObject go in new[] { ball, stick, c.hockeyStick }) {
				go.Add<SpriteRenderer>().enabled = false;
			}
			c.hp = Make("Hp", 2.5f, 1).Under(Make("Meter", 2.5f, 1));
			// A 0.2 by 0.2 target at x = -0.68, to the right of the ball at x = -2.
			c.hole = Sized(Make("hole", -0.68f, -1), 0.2f);
		});
		// The cup must be tapped and given 0.8 s before the ball in it can be tapped; the hockey
		// stick is then taken before its left-hand copy responds.
		Tap(c.cup);
		Run(0.8f);
		Tap(c.ballInCup);
		Tap(c.hockeyStick);
		Tap(stick);
		Assert.True(stick.GetComponent<SpriteRenderer>().enabled);

		// A plain tap shoots: the stick's collider turns off, and 0.7 s later the ball is back at
		// x = -2 with the collider on again, so a short touch does not reach the hole.
		Tap(stick);
		Assert.False(stick.GetComponent<BoxCollider2D>().enabled);
		Run(0.7f);
		Assert.Equal(-2f, ball.transform.position.x);
		Assert.True(stick.GetComponent<BoxCollider2D>().enabled);

		// Holding the press for 0.44 s before release gives a shot after which Level024Ball
		// reports isCollised, and the stick stays disabled until the level ends.
		Press(stick.transform.position);
		Run(0.44f);
		Release();
		Run(0.7f);
		Assert.True(ball.GetComponent<Level024Ball>().isCollised);
		Assert.False(stick.GetComponent<BoxCollider2D>().enabled);
		Run(2.7f);
		Assert.True(exit.isOpen);
	}

	[Fact]
	public void Level025_ThreeRingColours () {
		Level025Controller c = null;
		Exit exit = null;
		GameObject blue = null;
		Scene(() => {
			exit = Door();
			c = Level<Level025Controller>();
			c.desk2 = Button("Desk", 0, -3.5f, c, "scaleMinigame").gameObject;
			c.minigame = Make("Minigame", 0, 0).Off();
			c.finishCollider = Make("FinishCollider", 0, 0).Off();
			// Rings are stacked at y = 2 - 2i, so top, centre and bottom land at y = 2, 0 and -2;
			// each one calls clickToCircle with itself as argument.
			GameObject[] rings = new[] { "CircleTop", "CircleCenter", "CircleBottom" }.Select((n, i) => Make(n, 0, 2 - 2 * i, typeof(CircleCollider2D), typeof(TouchListener)).Under(c.minigame)).ToArray();
			foreach (GameObject r in rings) {
				r.GetComponent<TouchListener>().Wire(c, "clickToCircle", r);
			}
			c.CircleTop = rings[0];
			c.CircleCenter = rings[1];
			c.CircleBottom = rings[2];
			GameObject colliders = Make("Colliders", 0, -2).Under(rings[2]).Off();
			// A Level025Collider slot with a 0.4 box, parented to the given ring.
			GameObject Slot (string n, float x, float y, GameObject ring) {
				return Sized(Make(n, x, y, typeof(Level025Collider)), 0.4f).Under(ring);
			}
			// A 0.3 piece drawn above the rings, linked to the shared inactive Colliders object
			// and the bottom ring, with an inactive 1.2 cellCollider child.
			GameObject Piece (string n, float x, float y, GameObject ring) {
				GameObject go = Sized(Make(n, x, y, typeof(SpriteRenderer), typeof(Level025Cell)), 0.3f).Under(ring);
				go.GetComponent<SpriteRenderer>().sortingOrder = 1;
				go.GetComponent<Level025Cell>().colliders = colliders;
				go.GetComponent<Level025Cell>().bottomCircle = rings[2];
				Sized(Make("cellCollider", x, y, typeof(Level025CellCollider)), 1.2f).Off().Under(go);
				return go;
			}
			c.arrTopCircleCollider = new[] { Slot("col1Top", 1, 2, rings[0]) };
			c.arrCenterCircleCollider = new[] { Slot("col1Center", 1, 0, rings[1]) };
			c.arrBottomCircleCollider = new[] { Slot("col1Bottom", 1, -2, rings[2]) };
			// An extra slot at (0, 1) on the top ring, under the blue piece; it is not listed in
			// any controller array.
			Slot("col1TopB", 0, 1, rings[0]);
			Piece("yellow", 1, 2, rings[0]);
			Piece("green", 1, -2, rings[2]);
			blue = Piece("blue", 0, 1, rings[0]);
		});
		Tap(c.desk2);
		Run(0.3f);
		Assert.True(c.minigame.activeSelf);

		// Tapping blue before any ring is chosen leaves it where it was after 0.6 s.
		Tap(blue);
		Run(0.6f);
		Assert.Equal(new Vector3(0, 1, 0), blue.transform.position);

		// After the centre ring is selected, tapping blue moves it into the centre ring's slot;
		// that slot then records blue as collisedObj and the finish collider turns on.
		Tap(c.CircleCenter);
		Run(0.8f);
		Tap(blue);
		Run(0.8f);
		Assert.Same(blue, c.arrCenterCircleCollider[0].GetComponent<Level025Collider>().collisedObj);
		Assert.True(c.finishCollider.activeSelf);
		Run(3.1f);
		Assert.True(exit.isOpen);
	}

	[Fact]
	public void Level026_ToysBoyTablet () {
		// This level has no Door, so the test ends on the tablet screens rather than on an open
		// exit.
		Level026Controller c = null;
		GameObject stairs = null, bear = null, batteries = null;
		Scene(() => {
			c = Level<Level026Controller>();
			Bag(1);
			c.boyLook = Make("BoyLook", -2, 2).Off();
			c.boyLookTablet = Make("BoyLookTablet", -2, 2);
			c.planshetOnBoy = Make("PlanshetOnBoy", -2, 2);
			Make("Boy02", -2, 2, typeof(BoxCollider2D));
			batteries = Item("Batteries", -1.5f, -2);
			c.car = Button("Car", 2, 1, c, "bateriesToCar", batteries).gameObject;
			c.stairsInCar = Make("Stairs", 2, 1).Off().Under(c.car);
			c.lights = Make("Lights", 2, 1).Off().Under(c.car);
			c.planshetOnTable = Button("PlanshetOnTable", 0, 0, c, "clickToPlanshet").gameObject.Off();
			c.bigPlanshet = Make("BigPlanshet", 0, 0).Off();
			c.digitalLock = Make("DigitalLock", 0, 0).Off();
			stairs = Make("Stairs", 0, -2, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(DragListener), typeof(Level026Igrushki));
			bear = Make("Bear", 1.5f, -2, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(DragListener), typeof(Level026Igrushki));
		});
		// Dropping the bear on the boy first returns it to (1.5, -2) while the boy keeps looking
		// at the tablet and the table tablet stays hidden.
		Drag(bear, new Vector3(-2, 2, 0));
		Run(2.3f);
		Assert.Equal(new Vector3(1.5f, -2, 0), bear.transform.position);
		Assert.True(c.boyLookTablet.activeSelf);
		Assert.False(c.planshetOnTable.activeSelf);

		Tap(batteries);
		Drag(batteries, c.car.transform.position);
		Assert.True(c.lights.activeSelf);
		// The name "Stairs" is shared by the draggable stairs and the inactive copy inside the
		// car; the drag hides the first and shows the second.
		Drag(stairs, c.car.transform.position);
		Assert.True(c.stairsInCar.activeSelf);
		Assert.False(stairs.activeSelf);
		// Once batteries and stairs are in the car, the same bear drop hides the car within 0.7 s
		// and makes the table tablet tappable.
		Drag(bear, new Vector3(-2, 2, 0));
		Run(0.7f);
		Assert.False(c.car.activeSelf);
		Tap(c.planshetOnTable);
		Assert.True(c.bigPlanshet.activeSelf);
		Assert.True(c.digitalLock.activeSelf);
	}

	[Fact]
	public void Level027_GuitarsHockeyShotKey () {
		Level027Controller c = null;
		Exit exit = null;
		GameObject stick = null;
		Scene(() => {
			exit = Door();
			c = Level<Level027Controller>();
			Bag(1);
			// Four sprites for the guitar; only the last one is checked.
			c.arrSrGuitars = new[] { new Sprite(), new Sprite(), new Sprite(), new Sprite() };
			c.guitar = Button("Guitar", 2, -2, c, "clickToGuitar").gameObject;
			c.guitar.AddComponent<SpriteRenderer>();
			c.ball = Make("Ball", -1, -2, typeof(SpriteRenderer), typeof(AudioSource));
			Make("flyBall", -1, -2).Off().Under(c.ball);
			stick = c.hockeyStick = Button("HockeyStick", -2, -2, c, "onStickTouchUp").gameObject;
			stick.AddComponent<SpriteRenderer>();
			stick.GetComponent<TouchListener>().eventsDown.Add(new EventDelegate(c, "onStickTouchDown"));
			c.hp = Make("Hp", 2.5f, 1).Under(Make("Meter", 2.5f, 1));
			c.toolbar = Make("Toolbar", 2.5f, 1).Off();
			c.alveolusColl = Make("Alveolus", 2, -0.7f);
			c.fan = Make("Fan", -2, 3);
			c.key = Item("Key", 1, 1).Off();
			c.key.GetComponent<Entity>().clickToPickUp = false;
			c.doorlock = Button("Doorlock", 0, 2.5f, c, "openDoor", c.key).gameObject;
		});
		// Three taps 0.15 s apart leave the fourth sprite (index 3) on the guitar.
		for (int i = 0; i < 3; i++) {
			Tap(c.guitar);
			Run(0.15f);
		}
		Assert.Same(c.arrSrGuitars[3], c.guitar.GetComponent<SpriteRenderer>().sprite);

		// A plain tap shoots and returns the ball to (-1, -2) within 1.3 s, re-enabling the stick;
		// the 0.66 s press below is the shot that disables the guitar's collider.
		Tap(stick);
		Assert.False(stick.GetComponent<BoxCollider2D>().enabled);
		Run(1.3f);
		Assert.Equal(new Vector3(-1, -2, 0), c.ball.transform.position);
		Assert.True(stick.GetComponent<BoxCollider2D>().enabled);

		Press(stick.transform.position);
		Run(0.66f);
		Release();
		Run(2.7f);
		Assert.False(c.guitar.GetComponent<BoxCollider2D>().enabled);
		// The key was created inactive with clickToPickUp off; by this point it can be tapped and
		// dragged to the doorlock, which calls openDoor with the key.
		Tap(c.key);
		Drag(c.key, c.doorlock.transform.position);
		Assert.False(c.doorlock.activeSelf);
		Run(1.1f);
		Assert.True(exit.isOpen);
	}

	[Fact]
	public void Level028_NumberGridSums () {
		Level028Controller c = null;
		Exit exit = null;
		// Grid coordinates: button i sits at (xs[i % 5], ys[i / 5]), so button 19 is at (1.3,
		// 1.75) and button 24 at (1.3, 2.5).
		float[] xs = { -1.3f, -0.65f, 0, 0.65f, 1.3f }, ys = { -0.5f, 0.25f, 1, 1.75f, 2.5f };
		Scene(() => {
			exit = Door();
			c = Level<Level028Controller>();
			c.deskCollider = Make("DeskCollider", 0, 1).Off();
			GameObject Num (float x, float y, int n) {
				GameObject go = Make("Number", x, y, typeof(SpriteRenderer), typeof(Level028Button));
				Make("Text", x, y, typeof(UnityEngine.UI.Text)).Under(Make("Canvas", x, y).Under(go)).GetComponent<UnityEngine.UI.Text>().text = n.ToString();
				return go;
			}
			// Twenty-five buttons, all labelled 1, each with a 0.6 box.
			c.arrButtons = Enumerable.Range(0, 25).Select(i => Sized(Num(xs[i % 5], ys[i / 5], 1), 0.6f)).ToArray();
			// Horizontal pass i sits in column i / 2, above the grid at y = 3.2 when i is even and
			// below at y = -1.2 when odd; index 8 is above column 4 at x = 1.3.
			c.arrPassesHor = Enumerable.Range(0, 10).Select(i => Num(xs[i / 2], i % 2 == 0 ? 3.2f : -1.2f, 4)).ToArray();
			// Vertical pass i sits left at x = -2 when even and right at x = 2 when odd, on row
			// ys[4 - i / 2]; index 2 is left of row 3, the row of button 19.
			c.arrPassesVer = Enumerable.Range(0, 10).Select(i => Num(i % 2 == 0 ? -2 : 2, ys[4 - i / 2], 4)).ToArray();
		});
		// Taps buttons 0, 6, 12 and 18, the grid diagonal from (0, 0) to (3, 3).
		for (int i = 0; i < 4; i++) {
			Tap(c.arrButtons[i * 6]);
		}
		Tap(c.arrButtons[19]);
		Run(0.3f);
		Assert.Equal(Color.green, c.arrPassesHor[8].GetComponent<SpriteRenderer>().color);
		Assert.Equal(Color.white, c.arrPassesVer[2].GetComponent<SpriteRenderer>().color);
		Assert.False(c.deskCollider.activeSelf);

		// Tapping 19 a second time and then 24 is what turns on the desk collider.
		Tap(c.arrButtons[19]);
		Tap(c.arrButtons[24]);
		Assert.True(c.deskCollider.activeSelf);
		Run(4.1f);
		Assert.True(exit.isOpen);
	}

	[Fact]
	public void Level029_JigsawRotateArrow () {
		Level029Controller c = null;
		Exit exit = null;
		GameObject a = null, b = null, slotB = null;
		Scene(() => {
			exit = Door();
			c = Level<Level029Controller>();
			c.minigame = Make("Minigame", 0, 0);
			c.picture = Make("Picture", 0, 2).Off();
			// The arrow is parked at (-5, -5), away from the pieces, so taps aimed at the pieces
			// do not reach it.
			c.arrow = Sized(Make("Arrow", -5, -5, typeof(Level029Arrows)), 0.5f);
			a = Sized(Make("PieceA", -1.5f, -2, typeof(SpriteRenderer), typeof(DragListener), typeof(Level029Piece)), 0.8f).Under(c.minigame);
			b = Sized(Make("PieceB", 1.5f, -2, typeof(SpriteRenderer), typeof(DragListener), typeof(Level029Piece)), 0.8f).Under(c.minigame);
			// PieceB starts turned 270 degrees, while PieceA keeps the default rotation.
			b.transform.rotation = Quaternion.Euler(0, 0, 270);
			c.pieces = new[] { a, b };
			Make("SlotPieceA", -1, 2, typeof(SpriteRenderer), typeof(BoxCollider2D)).GetComponent<SpriteRenderer>().enabled = false;
			slotB = Make("SlotPieceB", 1, 2, typeof(SpriteRenderer), typeof(BoxCollider2D));
			slotB.GetComponent<SpriteRenderer>().enabled = false;
		});
		// Before the arrow is tapped, dropping B on its slot sends it back to (1.5, -2) and the
		// slot sprite stays hidden.
		Drag(b, slotB.transform.position);
		Run(0.4f);
		Assert.Equal(new Vector3(1.5f, -2, 0), b.transform.position);
		Assert.False(slotB.GetComponent<SpriteRenderer>().enabled);

		// After the arrow tap, the same drop lands: the slot sprite shows and B is deactivated.
		Tap(c.arrow);
		Drag(b, slotB.transform.position);
		Assert.True(slotB.GetComponent<SpriteRenderer>().enabled);
		Assert.False(b.activeSelf);
		Drag(a, new Vector3(-1, 2, 0));
		Assert.True(c.picture.activeSelf);
		Run(4.4f);
		Assert.True(exit.isOpen);
	}

	[Fact]
	public void Level030_SlidingBlocks () {
		Level030Contoller c = null;
		Exit exit = null;
		GameObject main = null, blocker = null;
		Scene(() => {
			exit = Door();
			c = Level<Level030Contoller>();
			// Blocks sit 0.96 apart, which is also the step of every move asserted below.
			main = c.mainBlock = Sized(Make("mainButton", -0.96f, 0, typeof(Level030Button)), 0.9f);
			main.AddComponent<Rigidbody2D>().isKinematic = true;
			Sized(Make("mainButtonFinishCollider", -0.96f, 0), 0.5f).Under(main);
			blocker = Sized(Make("Button1", 0.96f, 0, typeof(Level030Button)), 0.9f);
			c.arrBlocks = new[] { main, blocker };
			foreach (GameObject b in c.arrBlocks) {
				b.Swipes(c, "swipeLeft", "swipeRight", "swipeTop", "swipeBottom", b);
			}
			// Occupies the cell above Button1, so the upward swipe leaves Button1 at (0.96, 0).
			Sized(Make("TopCollider", 0.96f, 0.96f), 0.9f);
			// The finish sits two steps right of the main block's first move target, at x = 1.92.
			Sized(Make("Finish", 1.92f, 0, typeof(Level033FinishChecker)), 0.5f);
		});
		Swipe(blocker, 0, 1);
		Run(0.4f);
		Assert.Equal(new Vector3(0.96f, 0, 0), blocker.transform.position);

		Swipe(blocker, 0, -1);
		Run(0.4f);
		// A swipe on another block while the first one's move is pending is ignored.
		Swipe(main, 1, 0);
		Press(blocker.transform.position);
		Move(blocker.transform.position + new Vector3(0, 1), 1);
		Release();
		Run(0.4f);
		// After this sequence, main has moved one step right to (0, 0) and the blocker one step
		// down to (0.96, -0.96).
		Assert.Equal(new Vector3(0, 0, 0), main.transform.position);
		Assert.Equal(new Vector3(0.96f, -0.96f, 0), blocker.transform.position);
		// Two right swipes take main from x = 0 to 0.96 and then to 1.92, onto the finish.
		for (int i = 0; i < 2; i++) {
			Swipe(main, 1, 0);
			Run(0.4f);
		}
		Assert.True(c.isFinish);
		Run(3.6f);
		Assert.True(exit.isOpen);
	}

	[Fact]
	public void Level031_RotatingIconPairs () {
		Level031Controller c = null;
		Exit exit = null;
		GameObject[] icons = null;
		Scene(() => {
			exit = Door();
			c = Level<Level031Controller>();
			// Icons at x = -1.5, 0 and 1.5.
			icons = c.arrIcons = Enumerable.Range(0, 3).Select(i => Make("Icon", 1.5f * i - 1.5f, 0, typeof(CircleCollider2D), typeof(Level031Icon))).ToArray();
			for (int i = 0; i < 3; i++) {
				// Icon 1 starts at 270 degrees and the others at 315; each icon's secondIcon is
				// the next one, wrapping from icon 2 back to icon 0.
				icons[i].transform.rotation = Quaternion.Euler(0, 0, i == 1 ? 270 : 315);
				icons[i].GetComponent<Level031Icon>().secondIcon = icons[(i + 1) % 3];
			}
		});
		Tap(icons[0]);
		Tap(icons[1]);
		Run(0.5f);
		// After two taps, icon 0 has gone from 315 to 0, icon 1 from 270 to 315, and icon 2 is
		// unchanged at 315.
		Assert.Equal(new[] { 0f, 315, 315 }, icons.Select(g => g.transform.rotation.eulerAngles.z));

		Tap(icons[1]);
		Run(0.5f);
		Assert.False(icons[0].GetComponent<CircleCollider2D>().enabled);
		Run(4);
		Assert.True(exit.isOpen);
	}

	[Fact]
	public void Level032_BleachSpotsCook () {
		Level032Controller c = null;
		Exit exit = null;
		GameObject bleach = null, radio = null;
		GameObject[] pieces = null, spots = null, tools = null;
		AudioSource bg = null;
		Scene(() => {
			exit = Door();
			c = Level<Level032Controller>();
			// A looping source tagged BgSoundObject is started here so the test can check later
			// that it has stopped.
			bg = Make("BgSound", 0, 0, typeof(AudioSource)).GetComponent<AudioSource>();
			bg.gameObject.tag = "BgSoundObject";
			bg.loop = true;
			bg.Play();
			Bag(2);
			// Two pieces, each calling entityToInvenory when taken, with Bag(2) giving room for
			// both.
			pieces = Enumerable.Range(0, 2).Select(i => Item("Piece", i - 2, -2).GetComponent<Entity>().Wire(c, "entityToInvenory").gameObject).ToArray();
			bleach = c.bleachWithSponge = Item("Bleach", 2, -2).Off();
			spots = Enumerable.Range(0, 6).Select(i => Sized(Make("Spot", i - 2.5f, 1), 0.8f)).ToArray();
			foreach (GameObject spot in spots) {
				// Each spot calls removeSpot with the bleach and itself as arguments when the
				// bleach is dropped on it.
				spot.Listener(c, "removeSpot", bleach, spot);
			}
			radio = Button("Radio", 2, -1, c, "playMusik").gameObject;
			c.musik = Make("Musik", 2, -1).Off();
			c.cook1 = Make("Cook01", 0, 2.5f);
			c.cook2 = Make("Cook02", 0, 2.5f, typeof(BoxCollider2D)).Off();
			c.cook2.GetComponent<BoxCollider2D>().enabled = false;
			// Scoop and blade overlays start inactive under cook2, which itself starts inactive
			// with its collider off.
			GameObject scoop = Make("ScoopOnCook", 0, 2.5f).Off().Under(c.cook2), blade = Make("BladeOnCook", 0, 2.5f).Off().Under(c.cook2);
			tools = new[] { "Scoop", "Blade" }.Select((n, i) => Make(n, i - 2, -1, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(DragListener), typeof(Level032Objects))).ToArray();
			foreach (GameObject t in tools) {
				// Both tools get the same two overlays, so either tool can switch on its own
				// overlay.
				t.GetComponent<Level032Objects>().Set("scoop", scoop).Set("blade", blade);
			}
		});
		Tap(pieces[0]);
		Tap(pieces[1]);
		Run(1.1f);
		Assert.False(pieces[0].activeSelf);
		// After both pieces are taken, the first inventory slot holds the bleach object rather
		// than a piece.
		Assert.Same(bleach, Object.FindObjectOfType<Inventory>().getEntity[0].get().gameObject);

		for (int i = 0; i < 6; i++) {
			// The radio is tapped before spots 3 and 4: the first tap, with three spots gone,
			// leaves cook2 hidden, and the second, with four gone, shows it.
			if (i == 3 || i == 4) {
				Tap(radio);
				Assert.Equal(i == 4, c.cook2.activeSelf);
			}
			Drag(bleach, spots[i].transform.position);
			Assert.False(spots[i].activeSelf);
		}
		// By the end of the loop the background music has stopped, and the bleach disappears 0.1 s
		// later.
		Assert.False(bg.isPlaying);
		Run(0.1f);
		Assert.False(bleach.activeSelf);
		foreach (GameObject t in tools) {
			Drag(t, c.cook2.transform.position);
		}
		Run(2.6f);
		Assert.True(exit.isOpen);
	}
}
