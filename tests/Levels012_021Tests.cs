/*
 * Tests the Level012 to Level021 controllers in the same style as the first set. Setup lambdas
 * keep the objects a test will touch in captured locals, so interactions go through references
 * rather than name lookups. Several tests read inventory slots with getEntity[i].get() to show
 * whether a refused drop left the item in the bag. A wrong or early action is usually tried first
 * and checked for having no effect, then the solving steps follow, with Run covering each timed
 * step before the Exit's isOpen flag is asserted.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class Levels012_021Tests {
	/// <summary>
	/// Solved levels are detected through the isOpen flag on the object named Exit.
	/// </summary>
	static bool Open { get { return GameObject.Find("Exit").GetComponent<Exit>().isOpen; } }

	static GameObject Btn (string n, float x, float y, MonoBehaviour c, string m, GameObject item = null) { return Button(n, x, y, c, m, item).gameObject; }

	/// <summary>
	/// Sets only the x and y scale and keeps z at 1; the colliders in these scenes get their size
	/// from this scale.
	/// </summary>
	static GameObject Sc (GameObject go, float x, float y) {
		go.transform.localScale = new Vector3(x, y, 1);
		return go;
	}

	/// <summary>
	/// Switches the collider off so the object ignores taps and drops unless something enables it
	/// again; Hits reads this flag.
	/// </summary>
	static GameObject Shut (GameObject go) {
		go.GetComponent<Collider2D>().enabled = false;
		return go;
	}

	static bool Hits (GameObject go) { return go.GetComponent<Collider2D>().enabled; }

	/// <summary>
	/// World position, used as the drop point for every drag.
	/// </summary>
	static Vector3 At (GameObject go) { return go.transform.position; }

	[Fact]
	public void Level012_WireOnPedalledBikeEnablesLock () {
		// These locals are filled inside the setup callback so the test body can reach objects
		// that are not controller fields.
		GameObject pedals = null, wire = null, bike = null, letter = null;
		Inventory inv = null;
		Level012Controller c = Level<Level012Controller>(c => {
			inv = Bag(2);
			c.wheel = Make("wheel", 1, -1);
			c.pedals = Make("pedals", 1, -1).Off();
			c.sparks = Make("sparks", -1, 0).Off();
			c.wireConnect = Make("wireConnect", -1, 0).Off();
			pedals = Item("pedalsItem", -2, 2);
			wire = Item("wire", 2, 1);
			c.wires = Btn("wires", -1, 0, c, "provodToBike", wire);
			bike = Btn("bike", 1, -1, c, "pedalsToBike", pedals);
			c.digitalLock = Shut(Make("digitalLock", 0, 2, typeof(BoxCollider2D)));
			c.letterBig = Make("letterBig", 0, 0).Off();
			letter = Btn("letter", 2, 2, c, "scaleLetter");
		});
		Tap(pedals);
		Tap(wire);
		// Wire before pedals is refused: it stays in slot 1 and the lock keeps its collider off.
		Drag(wire, At(c.wires));
		Assert.Same(wire.GetComponent<Entity>(), inv.getEntity[1].get());
		Assert.False(Hits(c.digitalLock));
		Drag(pedals, At(bike));
		Drag(wire, At(c.wires));
		// With the pedals on the bike, the wire connects, sparks and loose wires hide, the lock
		// becomes tappable and slot 1 is emptied.
		Assert.True(c.wireConnect.activeSelf && !c.sparks.activeSelf && !c.wires.activeSelf && Hits(c.digitalLock));
		Assert.Null(inv.getEntity[1].get());
		Tap(letter);
		Assert.True(c.letterBig.activeSelf);
	}

	[Fact]
	public void Level013_HelicopterPassesGatesToWin () {
		GameObject boom = null, area = null, arcade = null;
		UILabel score = null;
		Level013Controller c = Level<Level013Controller>(c => {
			GameObject mg = c.minigame = Make("minigame", 0, 0).Off();
			score = (c.lblScore = Make("score", 0, 4.5f, typeof(UILabel)).Off()).GetComponent<UILabel>();
			c.hand = Make("hand", 0, -1).Under(mg).Off();
			c.grass = Make("grass", 0, -4.5f).Under(mg);
			c.clouds1 = Make("clouds1", 0, 4).Under(mg);
			c.clouds2 = Make("clouds2", 4.6f, 4).Under(mg);
			c.trubi = Make("trubi", 0, 0, typeof(Animator)).Under(mg);
			c.trubi.GetComponent<Animator>().enabled = false;
			// Three thin gates ride on the pipes: two named collider at x 3 and 5, and the goal
			// named you_win at x 7, each scaled to 0.2 by 10.
			foreach (float x in new[] { 3f, 5f, 7f }) {
				Sc(Make(x < 7 ? "collider" : "you_win", x, 0, typeof(BoxCollider2D)).Under(c.trubi), 0.2f, 10);
			}
			Sc(Make("bottomCollider", 0, -5, typeof(BoxCollider2D)).Under(mg), 6, 0.5f);
			c.helicopter = Make("helicopter", 0, 0, typeof(Rigidbody2D), typeof(PolygonCollider2D), typeof(Level013Helicopter)).Under(mg);
			// The helicopter starts kinematic and as a trigger, so it hangs still until the first
			// tap.
			c.helicopter.GetComponent<Rigidbody2D>().isKinematic = true;
			c.helicopter.GetComponent<PolygonCollider2D>().isTrigger = true;
			Level013Helicopter h = c.helicopter.GetComponent<Level013Helicopter>();
			h.lblScore = c.lblScore;
			h.grass = c.grass;
			boom = h.boom = Make("boom", 0, 0).Under(mg).Off();
			h.heliContainer = Make("heliContainer", 0, 0, typeof(Animator)).Under(mg);
			h.heliContainer.GetComponent<Animator>().enabled = false;
			// The tap area is a large 6 by 10 button drawn on top at sorting order 10.
			area = c.heliCollider = Sc(Btn("heliCollider", 0, 0, c, "clickToHelicopter").Under(mg), 6, 10);
			area.AddComponent<SpriteRenderer>().sortingOrder = 10;
			arcade = Btn("arcade", 2, 3, c, "showMiniGame");
		});
		Animator pipes = c.trubi.GetComponent<Animator>();
		Rigidbody2D body = c.helicopter.GetComponent<Rigidbody2D>();
		// The pipes' clip scrolls them left and "toStart" puts them back; the player taps while the helicopter sinks.
		Action<Func<bool>, bool> fly = (done, tap) => {
			// Runs at most 1000 steps. Each step first acts on a pending toStart trigger by moving
			// the pipes back to the origin, then, while their animator is enabled, shifts them
			// left by 0.08 times its speed.
			for (int i = 0; i < 1000 && !done(); i++) {
				if (pipes.triggers.Remove("toStart")) {
					c.trubi.transform.position = Vector3.zero;
				}
				if (pipes.enabled) {
					c.trubi.transform.position += new Vector3(-0.08f * pipes.speed, 0, 0);
				}
				// A tap is given only while the helicopter is below y 0 and falling, which keeps
				// it near the centre line; otherwise 0.04 seconds run.
				if (tap && At(c.helicopter).y < 0 && body.velocity.y < 0) {
					Tap(area);
				} else {
					Run(0.04f);
				}
			}
		};
		Tap(arcade);
		Assert.True(c.minigame.activeSelf && score.gameObject.activeSelf && c.hand.activeSelf);
		// The first tap switches physics on and hides the hand hint.
		Tap(area);
		Assert.False(body.isKinematic || c.hand.activeSelf);
		// Passes one gate, then stops tapping until the boom shows; that must freeze the
		// helicopter, hide the tap area and stop the pipes.
		fly(() => score.text == "1/30", true);
		fly(() => boom.activeSelf, false);
		Assert.True(body.isKinematic && !area.activeSelf && pipes.speed == 0);
		// 2.4 seconds later the round has restarted with score 0/30 and the boom hidden.
		Run(2.4f);
		Assert.True(score.text == "0/30" && area.activeSelf && !boom.activeSelf);
		// The second flight ends when the tap area hides: after two gates the score reads 2/30,
		// the Rigidbody2D has been removed and the helicopter rests at y -1.2; 2.1 seconds later
		// the pipes' animator is off.
		fly(() => !area.activeSelf, true);
		Assert.Equal("2/30", score.text);
		Assert.Null(c.helicopter.GetComponent<Rigidbody2D>());
		Assert.Equal(-1.2f, At(c.helicopter).y, 4);
		Run(2.1f);
		Assert.False(pipes.enabled);
	}

	[Fact]
	public void Level014_LeadOnTurnedDogThenDarkShowsLetter () {
		GameObject ball = null, lead = null, place = null, letter = null;
		Inventory inv = null;
		Level014Controller c = Level<Level014Controller>(c => {
			inv = Bag(2);
			c.blackPoint = Make("blackPoint", 0, 0).Off();
			c.vikl = Btn("vikl", 2, 1, c, "disableLight");
			letter = c.letter = Shut(Btn("letter", -2, 2, c, "scaleLetter")).Off();
			lead = c.lead = Item("lead", -2, 0);
			c.dogNormal = Btn("dog", 0, -1, c, "leadToDog", lead);
			c.dogNormal.AddComponent<AudioSource>();
			c.dogLetter = Make("dogLetter", 0, -1).Off();
			c.pieces = Make("pieces", 0, -1, typeof(SpriteRenderer)).Off();
			c.lead_part = Btn("lead_part", -2, 0, c, "clickToLead");
			c.lead_part.AddComponent<SpriteRenderer>().sortingOrder = 6;
			// The lead item starts invisible; tapping the lead part must show it.
			lead.GetComponent<SpriteRenderer>().enabled = false;
			c.ball = Make("ball", 1.5f, -1).Off();
			ball = Item("ballItem", 2, -2);
			place = Btn("dogPlace", 1.5f, -1, c, "ballToDog", ball);
			c.dogToLestnica = Make("dogToLestnica", -1, 1).Off();
			c.letterBig = Make("letterBig", 0, 0).Off();
		});
		Tap(ball);
		Tap(c.lead_part);
		Assert.True(lead.GetComponent<SpriteRenderer>().enabled);
		Tap(lead);
		Drag(ball, At(place));
		// Lead on the dog right after the ball is refused and stays in slot 1; one second later
		// the same drop is accepted and dogToLestnica replaces the dog.
		Drag(lead, At(c.dogNormal));
		Assert.Same(lead.GetComponent<Entity>(), inv.getEntity[1].get());
		Assert.False(c.dogToLestnica.activeSelf);
		Run(1);
		Drag(lead, At(c.dogNormal));
		Assert.True(c.dogToLestnica.activeSelf && !c.dogNormal.activeSelf);
		Assert.Null(inv.getEntity[1].get());
		// Switching off the light shows the dark overlay and the letter; after 2.5 seconds overlay
		// and pieces are hidden and the letter has settled at y -0.9.
		Tap(c.vikl);
		Assert.True(c.blackPoint.activeSelf && letter.activeSelf);
		Run(2.5f);
		Assert.False(c.blackPoint.activeSelf || c.pieces.activeSelf);
		Assert.Equal(-0.9f, At(letter).y, 3);
		Tap(letter);
		Assert.True(c.letterBig.activeSelf);
	}

	[Fact]
	public void Level015_UmbrellaFetchesKeyForDoor () {
		GameObject cleaner = null, cable = null, uwk = null;
		Inventory inv = null;
		Level015Controller c = Level<Level015Controller>(c => {
			inv = Bag(4);
			c.waterCan = Btn("waterCan", -2, 1, c, "waterCanToBottom");
			c.umbrella_part = Make("umbrella_part", 1.4f, -1.5f);
			c.umbrella = Item("umbrella", 1.4f, -1.5f).Off();
			cleaner = Item("cleanerItem", -2, -2);
			cable = Item("cable", 2, -2);
			c.cleaner = Make("cleaner", 0, 1).Off();
			c.kabel = Make("kabel", 1, 1).Off();
			c.sparks = Btn("sparks", 2, 1, c, "kabelToCleaner", cable);
			c.akvarium_blue = Btn("akvarium_blue", 0, 1, c, "showAkvariumWhithLight");
			c.akvarium_blue.AddComponent<SpriteRenderer>().sortingOrder = 1;
			c.akvarium_green = Btn("akvarium_green", 0, 1, c, "cleanerToAkvarium", cleaner);
			c.akvarium_green.AddComponent<SpriteRenderer>().sortingOrder = 2;
			c.akvarium_green.AddComponent<AudioSource>();
			uwk = c.umbrellaWithKey = Btn("umbrellaWithKey", -1.5f, 2.5f, c, "unbrellaToAkvarium", c.umbrella);
			uwk.AddComponent<SpriteRenderer>().enabled = false;
			uwk.AddComponent<Animator>().enabled = false;
			c.key = Shut(Item("key", -1.5f, 2.5f).Under(uwk)).Off();
			c.doorlock = Btn("doorlock", 1.5f, 3, c, "openDoor", c.key);
		});
		Tap(c.waterCan);
		Run(0.3f);
		foreach (GameObject item in new[] { c.umbrella, cleaner, cable }) {
			Tap(item);
		}
		// The umbrella is refused before the aquarium is cleaned, and the key stays hidden and
		// untappable.
		Drag(c.umbrella, At(uwk));
		Assert.Same(c.umbrella.GetComponent<Entity>(), inv.getEntity[0].get());
		Assert.False(c.key.activeSelf || Hits(c.key));
		Drag(cleaner, At(c.akvarium_green));
		Drag(cable, At(c.sparks));
		Assert.True(c.cleaner.activeSelf && c.kabel.activeSelf && !c.sparks.activeSelf);
		// Five seconds after cleaner and cable are placed, the lit aquarium is shown and the
		// umbrella is accepted, leaving slot 0 empty.
		Run(5);
		Tap(c.akvarium_blue);
		Drag(c.umbrella, At(uwk));
		Assert.Null(inv.getEntity[0].get());
		// hideUmbrella is called directly rather than through an input event, before the key is
		// tapped.
		c.hideUmbrella();
		Tap(c.key);
		Drag(c.key, At(c.doorlock));
		// The door is not open at once; it opens after the 1.1 second delay.
		Assert.False(Open);
		Run(1.1f);
		Assert.True(Open);
	}

	[Fact]
	public void Level016_DialCodeFridgeFireValveOpenDoor () {
		Level016Controller c = Level<Level016Controller>(c => {
			c.errorAudio = c.gameObject.AddComponent<AudioSource>();
			c.padLock = Make("padLock", 2, -1, typeof(Animator));
			c.zamok = Make("zamok", 0, 0).Off();
			// The dial's 3 by 3 collider takes the drags; its children 45 and 62 are small targets
			// at (1, 0) and (0, 1), and the line collider sits under the lock.
			c.dial = Make("dial", 0, 0, typeof(BoxCollider2D), typeof(AudioSource), typeof(Level016Dial)).Under(c.zamok);
			c.dial.GetComponent<BoxCollider2D>().size = new Vector2(3, 3);
			Sc(Make("45", 1, 0, typeof(BoxCollider2D)).Under(c.dial), 0.4f, 0.4f);
			Sc(Make("62", 0, 1, typeof(BoxCollider2D)).Under(c.dial), 0.4f, 0.4f);
			Sc(Make("line", 0, 1, typeof(BoxCollider2D), typeof(Level016LineCollider)).Under(c.zamok), 0.2f, 0.6f);
			c.chain = Make("chain", 2, -2);
			c.zamokInHolodilnik = Btn("zamokInHolodilnik", 2, -2, c, "showZamok");
			c.fridgeDoor = Btn("fridgeDoor", 2, -3, c, "openFridge");
			c.fridgeDoor.AddComponent<Animator>().enabled = false;
			c.fire = Btn("fire", -2, -2, c, "hideFire");
			c.vitijka = Shut(Btn("vitijka", -2, -3, c, "clickToVitijka"));
			c.vitijka.AddComponent<AudioSource>();
			c.smoke = Make("smoke", -2, 2, typeof(SpriteRenderer));
			c.sensorLight = Make("sensorLight", -1, 3, typeof(SpriteRenderer), typeof(AudioSource));
		});
		Tap(c.zamokInHolodilnik);
		// A tap without a drag counts as a wrong entry: the error sound plays and the entered code
		// is cleared.
		Tap(c.dial);
		Assert.True(c.errorAudio.isPlaying && c.currentPass2 == "");
		// A drag from (1, -1) up to (1, 1) must already fire the padlock's open trigger.
		Drag(new Vector3(1, -1), new Vector3(1, 1));
		Assert.Contains("open", c.padLock.GetComponent<Animator>().triggers);
		// Dragging back down completes the code 4562; 1.6 seconds later chain and lock are gone.
		Drag(new Vector3(1, 1), new Vector3(1, -1));
		Assert.Equal("4562", c.currentPass2);
		Run(1.6f);
		Assert.False(c.chain.activeSelf || c.zamok.activeSelf);
		Tap(c.fridgeDoor);
		Assert.True(c.fridgeDoor.GetComponent<Animator>().enabled);
		// Putting out the fire and turning the valve must turn the sensor light green and open the
		// door within 6.6 seconds.
		Tap(c.fire);
		Tap(c.vitijka);
		Run(6.6f);
		Assert.Equal(Color.green, c.sensorLight.GetComponent<SpriteRenderer>().color);
		Assert.True(Open);
	}

	[Fact]
	public void Level017_LastPegJumpOpensDoor () {
		GameObject[] cells = null;
		Level017Controller c = Level<Level017Controller>(c => {
			c.desk = Make("desk", 0, 0).Under(c.gameObject).Off();
			c.desk2 = Btn("desk2", 0, -2, c, "scaleMinigame");
			c.bigCollider = Make("bigCollider", 0, 0).Off();
			// Three empty cells in a row at x -0.4, 0 and 0.4, spaced by the LINQ index.
			cells = c.arrEmptyCells = new[] { "point0", "point1", "point27" }.Select((n, i) => Make(n, i * 0.4f - 0.4f, 0, typeof(CircleCollider2D), typeof(Level017Point)).Under(c.desk)).ToArray();
			GameObject probe = Make("probe", 5, 5, typeof(CircleCollider2D), typeof(Level017Collider)).Under(c.desk);
			// The peg sits off the board at (50, 50); the pegs that are played are read back from
			// arrCircles once the board opens.
			c.circle = Make("peg", 50, 50, typeof(CircleCollider2D), typeof(DragListener), typeof(Level017Circle));
			c.circle.GetComponent<Level017Circle>().collider = probe;
			Make("colliders", 50, 50).Under(c.circle).Off();
			foreach (GameObject go in cells.Concat(new[] { c.circle, probe })) {
				// The probe gets radius 0.1 and the cells and peg 0.15.
				go.GetComponent<CircleCollider2D>().radius = go == probe ? 0.1f : 0.15f;
			}
		}, "Board");
		// Presses on the peg, moves to the cell over 20 steps and releases.
		Action<GameObject, GameObject> jump = (peg, cell) => {
			Press(At(peg));
			Move(At(cell), 20);
			Release();
		};
		Tap(c.desk2);
		Run(0.4f);
		GameObject a = c.arrCircles[0], b = c.arrCircles[1];
		// Moving b straight onto the far cell is refused and it returns to x 0.
		jump(b, cells[2]);
		Run(0.3f);
		Assert.Equal(0f, At(b).x, 3);
		// a jumping over b to the cell at x 0.4 removes b; 3.3 seconds later the door is open.
		jump(a, cells[2]);
		Run(0.4f);
		Assert.False(b.activeSelf);
		Assert.Equal(0.4f, At(a).x, 3);
		Run(3.3f);
		Assert.True(Open);
	}

	[Fact]
	public void Level018_CornBurnsWhileThiefAwayOpensDoor () {
		GameObject corn = null, oven = null;
		Level018Controller c = Level<Level018Controller>(c => {
			Bag(1);
			c.trief = Make("trief", 0, 1, typeof(AudioSource));
			c.paket = Btn("paket", 2, 0, c, "paketToBottom");
			c.paketInBottom = Make("paketInBottom", 2, -2).Off();
			corn = Item("corn", 2, -2).Under(c.paketInBottom);
			c.fire = Make("fire", -2, 0).Off();
			oven = Btn("microwave", -2, 0, c, "cornToMicroWawe", corn);
		});
		// Tapping the bag at first must change nothing; after five seconds the same tap works.
		Tap(c.paket);
		Assert.True(c.paket.activeSelf && !c.paketInBottom.activeSelf);
		Run(5);
		Tap(c.paket);
		Tap(corn);
		Drag(corn, At(oven));
		Assert.True(c.fire.activeSelf);
		// Seven seconds after the fire starts, the thief is at x -3.5, the fire is out and the
		// door is open.
		Run(7);
		Assert.Equal(-3.5f, At(c.trief).x, 3);
		Assert.False(c.fire.activeSelf);
		Assert.True(Open);
	}

	[Fact]
	public void Level019_CoinSlidesPastTurnedShipToExit () {
		GameObject coin = null, ship = null, button = null;
		Level019Controller c = Level<Level019Controller>(c => {
			// The controller's own object is the board, so moving and scaling c.transform moves
			// the whole minigame.
			c.minigame = c.gameObject;
			c.blackPoint = Make("blackPoint", 0, 0);
			coin = Sc(Make("coinMain", -1, 0, typeof(BoxCollider2D), typeof(Level019Coin)).Under(c.minigame), 0.2f, 0.2f);
			coin.Swipes(coin.GetComponent<Level019Coin>(), "moveLeft", "moveRight", "moveUp", "moveDown");
			c.arrCoins = new[] { coin };
			foreach (string n in new[] { "colliderA", "colliderB", "collider2Exit" }) {
				// Each collider's x is the board's child count minus 2, read before it is
				// parented, so each one lands one unit right of the previous.
				Sc(Make(n, c.minigame.transform.childCount - 2, 0, typeof(BoxCollider2D)).Under(c.minigame), 0.2f, 0.2f);
			}
			ship = Make("ship", 0.5f, 1, typeof(CircleCollider2D), typeof(Level019Ship)).Under(c.minigame);
			Sc(Make("col1", 0.5f, 0, typeof(BoxCollider2D)).Under(ship), 0.2f, 0.2f);
			button = Make("minigameButton", -2, -3, typeof(BoxCollider2D), typeof(TouchListener));
			button.GetComponent<TouchListener>().Wire(c, "scaleMinigame", button);
			// The board starts small and offset; tapping the button must bring it to unit scale
			// and hide the button.
			c.transform.position = new Vector3(1, -3, 0);
			c.transform.localScale = new Vector3(0.3f, 0.3f, 1);
		}, "minigame");
		Tap(button);
		Run(0.3f);
		Assert.False(button.activeSelf);
		Assert.Equal(Vector3.one, c.transform.localScale);
		// Two right swipes must leave the coin back at its local origin.
		Swipe(coin, 1, 0);
		Run(0.7f);
		Swipe(coin, 1, 0);
		Run(0.7f);
		Assert.Equal(Vector3.zero, coin.transform.localPosition);
		// After the ship is tapped and 0.6 seconds pass, one more right swipe must hide the dark
		// overlay and open the door within 4.5 seconds.
		Tap(ship);
		Run(0.6f);
		Swipe(coin, 1, 0);
		Run(4.5f);
		Assert.False(c.blackPoint.activeSelf);
		Assert.True(Open);
	}

	[Fact]
	public void Level020_ThreeTracedWordsOpenDoor () {
		GameObject[] b = null;
		Level020Controller c = Level<Level020Controller>(c => {
			c.errorAudio = c.gameObject.AddComponent<AudioSource>();
			c.wordCollider = Sc(Make("wordCollider", -5, -5, typeof(BoxCollider2D), typeof(Level020WordCollider)), 0.2f, 0.2f);
			c.wordCollider.GetComponent<Level020WordCollider>().sprButtonBlue = new Sprite();
			c.sprGraySquare = new Sprite();
			c.text1stick = Make("stick1", 0, 3).Off();
			c.text2stick = Make("stick2", 0, 3).Off();
			c.text3stick = Make("stick3", 0, 3).Off();
			c.minigame = Shut(Make("minigame", 0, 0, typeof(BoxCollider2D)));
			// The letters CATDOGSUN fill a 3 by 3 grid with x = i % 3 - 1 and y = 1 - i / 3, so
			// the rows read CAT, DOG and SUN from top to bottom; each letter is a Text under a
			// child Canvas.
			b = c.arrButtons = "CATDOGSUN".Select((l, i) => {
				GameObject go = Sc(Make("Button" + i, i % 3 - 1, 1 - i / 3, typeof(BoxCollider2D), typeof(SpriteRenderer), typeof(Level020Button)).Under(c.minigame), 0.8f, 0.8f);
				Make("Text", 0, 0, typeof(Text)).Under(Make("Canvas", 0, 0).Under(go)).GetComponent<Text>().text = l.ToString();
				return go;
			}).ToArray();
			// Target words in row order, with one colour per word.
			c.arrTexts = new[] { "cat", "dog", "sun" }.Select(w => Make("word", 0, 3, typeof(Text)).GetComponent<Text>().Set("text", w)).ToArray();
			c.arrCollors = new[] { Color.red, Color.green, Color.magenta };
		});
		// Dragging C to A is a wrong word: error sound, C still tappable, no first stick shown,
		// and A left with the grey sprite.
		Drag(b[0], At(b[1]));
		Assert.True(c.errorAudio.isPlaying && Hits(b[0]) && !c.text1stick.activeSelf);
		Assert.Same(c.sprGraySquare, b[1].GetComponent<SpriteRenderer>().sprite);
		// i = 0, 3 and 6 drag each row's first letter to its third, tracing cat, dog and sun;
		// traced buttons lose their colliders, as the middle one, b[4], shows.
		for (int i = 0; i < 9; i += 3) {
			Drag(b[i], At(b[i + 2]));
		}
		Assert.True(c.text1stick.activeSelf && c.text2stick.activeSelf && c.text3stick.activeSelf && !Hits(b[4]));
		Run(3.1f);
		Assert.True(Open);
	}

	[Fact]
	public void Level021_CupFlowerCardThenPatternOpensDoor () {
		GameObject cup = null, stand = null, button = null, pc = null;
		Level021Square[] cells = null;
		Level021Controller c = Level<Level021Controller>(c => {
			Bag(3);
			cup = Item("cup", -2, -2);
			c.cupInCooler = Shut(Item("cupInCooler", -2, 0.5f)).Off();
			c.waterInCooler = Make("waterInCooler", -2, 1).Off();
			stand = Btn("coolerStand", -2, 0.5f, c, "cupToCooler", cup);
			button = Btn("coolerButton", -2, 1.5f, c, "clickToCooler");
			c.flower = Sc(Btn("flower", 2, 0, c, "cupToFlower", c.cupInCooler), 0.5f, 0.5f);
			c.cupInFlower = Make("cupInFlower", 2, 0).Off();
			c.vint = Make("vint", 0, 2, typeof(Animator));
			c.beidj = Make("beidj", 1, 2, typeof(Animator));
			c.card = Shut(Item("card", 1, 2));
			pc = Btn("pc", 0, -1, c, "cardToPC", c.card);
			c.minigameOnPC = Btn("minigameOnPC", 0, -1, c, "showMinigame").Off();
			c.minigameOnPC.AddComponent<SpriteRenderer>().sortingOrder = 1;
			c.minigame = Make("minigame", 0, 0).Off();
			cells = Enumerable.Range(0, 6).Select(i => Make("cell" + i, i % 3 - 1, 2 - i / 3, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(Level021Square)).Under(c.minigame).GetComponent<Level021Square>()).ToArray();
			c.arrSquare = cells.Select(s => s.gameObject).ToArray();
			// Cells 1 and 4 of the 3 by 2 grid are marked empty.
			cells[1].сellEmpty = cells[4].сellEmpty = true;
			foreach (Level021Square s in cells) {
				s.GetComponent<SpriteRenderer>().sortingOrder = 3;
			}
		});
		Tap(cup);
		// The cooler button does nothing before the cup is on the stand.
		Tap(button);
		Assert.False(c.waterInCooler.activeSelf);
		Drag(cup, At(stand));
		Tap(button);
		Assert.True(c.cupInCooler.activeSelf && c.waterInCooler.activeSelf);
		Run(1.1f);
		Tap(c.cupInCooler);
		// With the cup on the flower, the card must take taps within 5.6 seconds.
		Drag(c.cupInCooler, At(c.flower));
		Run(5.6f);
		Assert.True(Hits(c.card));
		Tap(c.card);
		Drag(c.card, At(pc));
		Tap(c.minigameOnPC);
		// Tapping every non-empty cell once completes the pattern: cell 0 stops taking taps, and
		// 3.6 seconds later the minigame is closed and the door is open.
		foreach (Level021Square s in cells.Where(s => !s.сellEmpty)) {
			Tap(s.gameObject);
		}
		Assert.False(Hits(cells[0].gameObject));
		Run(3.6f);
		Assert.False(c.minigame.activeSelf);
		Assert.True(Open);
	}
}
