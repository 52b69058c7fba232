/*
 * Each test checks one behaviour of the game's input listeners, inventory, level controllers or
 * menus. The test builds its objects inside Scene(...) and drives them with the static Play
 * helpers and raw Input values. It then asserts on positions, active flags, sprites and the active
 * scene name. ExtraManager.isDesktop is static and shared across tests, so the test that changes
 * it restores it in finally.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static Play;
using SM = UnityEngine.SceneManagement.SceneManager;

public class GameTests {
	/// <summary>
	/// Records each touch callback with the point it received. Got is the target for EventDelegates
	/// that carry a string.
	/// </summary>
	class Probe : MonoBehaviour {
		public List<string> got = new List<string>();
		void OnTouchDown (Vector2 p) { got.Add("down " + p.x + "," + p.y); }
		void OnTouchDrag (Vector2 p) { got.Add("drag"); }
		void OnTouchUp (Vector2 p) { got.Add("up " + p.x + "," + p.y); }
		public void Got (string s) { got.Add(s); }
	}

	static string Active { get { return SM.GetActiveScene().name; } }

	/// <summary>
	/// Sets the active scene by name, so a test can check which scene name a later action lands on.
	/// </summary>
	static void SetScene (string scene) {
		SM.SetActiveScene(new UnityEngine.SceneManagement.Scene { name = scene });
	}

	/// <summary>
	/// One step with acceleration g on x, then one step at rest. The default 2 counts as a shake
	/// below, while 1 is too weak for the urna.
	/// </summary>
	static void Shake (float g = 2) {
		Input.acceleration = new Vector3(g, 0, 0);
		Host.Step();
		Input.acceleration = Vector3.zero;
		Host.Step();
	}

	[Fact]
	public void Touch_PressDragReleaseReachTheTopmostObjectUnderThePointerOnly () {
		Probe low = null, top = null, bare = null;
		Scene(() => {
			low = Make("Low", 0, 0, typeof(BoxCollider2D), typeof(Probe)).GetComponent<Probe>();
			top = Make("Top", 0, 0, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(Probe)).GetComponent<Probe>();
			top.GetComponent<SpriteRenderer>().sortingOrder = 1;
			bare = Make("Bare", 2, 0, typeof(Probe)).GetComponent<Probe>();
		});
		// Low and Top overlap at (0, 0), and Top draws above. The expected points imply world (0,
		// 0) is screen (300, 500) and one world unit is 100 pixels, so the release at (1, 1) reads
		// 400,600.
		Press(Vector3.zero);
		Move(new Vector3(1, 1, 0));
		Release();
		Assert.Equal(new[] { "down 300,500", "drag", "drag", "drag", "drag", "drag", "up 400,600" }, top.got);
		Drag(bare.gameObject, new Vector3(2, 1, 0));
		// Low gets nothing because only the topmost collider is reached. Bare has no collider, so
		// dragging it reaches no one.
		Assert.Empty(low.got);
		Assert.Empty(bare.got);
	}

	[Fact]
	public void Drag_FollowsTheFingerKeepingTheGrab_LockedAxisAndTouchOffStay () {
		DragListener free = null, lockedX = null, off = null;
		DragListener Drags (string name, float x) => Make(name, x, 0, typeof(BoxCollider2D), typeof(DragListener)).GetComponent<DragListener>();
		Scene(() => {
			free = Drags("Free", -2);
			(lockedX = Drags("LockedX", 0)).lockX = true;
			(off = Drags("Off", 2)).isTouch = false;
		});
		// Free is grabbed 0.2 right of and 0.2 above its centre, and that offset is kept, so the
		// finger ending at (-0.8, 1.2) leaves it at (-1, 1).
		Drag(new Vector3(-1.8f, 0.2f, 0), new Vector3(-0.8f, 1.2f, 0));
		Assert.Equal(new Vector3(-1, 1, 0), free.transform.position);
		// With lockX set, x stays at 0 and only y follows to 1; with isTouch off, Off stays at (2,
		// 0).
		Drag(lockedX.gameObject, new Vector3(1, 1, 0));
		Assert.Equal(new Vector3(0, 1, 0), lockedX.transform.position);
		Drag(off.gameObject, new Vector3(3, 1, 0));
		Assert.Equal(new Vector3(2, 0, 0), off.transform.position);
	}

	[Fact]
	public void Inventory_PickUpIntoFirstFreeSlot_UseTakesTheItem_RefusedOrWrongItemStays () {
		Level004Controller level = null;
		InventorySlot[] slots = null;
		Entity glove = null, vantuz = null, towel = null;
		Scene(() => {
			level = Level<Level004Controller>("Level004");
			slots = Bag(2).getEntity;
			glove = Item("Glove", -1, 1).GetComponent<Entity>();
			vantuz = Item("Vantuz", 1, 1).GetComponent<Entity>();
			towel = Item("Towel", 2, -3).GetComponent<Entity>();
			towel.GetComponent<BoxCollider2D>().enabled = false;
			level.towel = towel.gameObject;
			level.paper = Make("Paper", -1, -2).Off();
			Button("Wc", -1, -1.5f, level, "gloveToWc", glove.gameObject);
			level.waterFromWc = Button("WaterFromWc", 1, -1.5f, level, "vantuzToWc", vantuz.gameObject).gameObject;
		});
		// The towel's collider is off, so this tap leaves it in place, and the glove and vantuz
		// take slots 0 and 1.
		Tap(towel.gameObject);
		Tap(glove.gameObject);
		Tap(vantuz.gameObject);
		Assert.Same(glove, slots[0].get());
		Assert.Same(vantuz, slots[1].get());
		Assert.Equal(new Vector3(2, -3, 0), towel.transform.position);

		// Before the glove has gone to Wc, vantuz is refused here: the water stays and vantuz
		// returns to slot 1.
		Drag(vantuz.gameObject, level.waterFromWc.transform.position);
		Assert.True(level.waterFromWc.activeSelf);
		Assert.Same(vantuz, slots[1].get());
		Assert.Equal(slots[1].transform.position, vantuz.transform.position);

		// The point (-1, -1.5) is Wc, which is wired to the glove, so vantuz is the wrong item
		// there and the paper stays hidden.
		Drag(vantuz.gameObject, new Vector3(-1, -1.5f, 0));
		Assert.False(level.paper.activeSelf);
		Assert.Same(vantuz, slots[1].get());
		Assert.Equal(slots[1].transform.position, vantuz.transform.position);
		Drag(glove.gameObject, new Vector3(-1, -1.5f, 0));
		Assert.True(level.paper.activeSelf);
		// After the glove step, vantuz is taken and slot 1 empties. The towel can now be picked up
		// and fills slot 1, the first free slot.
		Drag(vantuz.gameObject, level.waterFromWc.transform.position);
		Assert.False(level.waterFromWc.activeSelf);
		Assert.False(vantuz.gameObject.activeSelf);
		Assert.Null(slots[1].get());
		Tap(towel.gameObject);
		Assert.Same(towel, slots[1].get());
		Assert.Same(glove, slots[0].get());
	}

	[Fact]
	public void TapListener_RunsItsWiredLevelMethodWhileTouchable () {
		Level004Controller level = null;
		GameObject crane = null;
		Scene(() => {
			level = Level<Level004Controller>("Level004");
			level.craneHotOpen = new Sprite();
			level.craneHotClose = new Sprite();
			level.waterFromKrane = Make("WaterFromKrane", 1, 0).Off();
			level.paperInRakovina = Make("PaperInRakovina", 1, -1).Off();
			crane = Make("CraneHot", -1, 0, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(TouchListener));
			crane.GetComponent<TouchListener>().Wire(level, "openCloseCrane", crane);
		});
		// The first tap shows the open sprite and the water, the second shows the closed sprite
		// and hides the water, and with isTouch off a third tap changes nothing.
		Tap(crane);
		Assert.Same(level.craneHotOpen, crane.GetComponent<SpriteRenderer>().sprite);
		Assert.True(level.waterFromKrane.activeSelf);
		Tap(crane);
		Assert.Same(level.craneHotClose, crane.GetComponent<SpriteRenderer>().sprite);
		Assert.False(level.waterFromKrane.activeSelf);
		crane.GetComponent<TouchListener>().isTouch = false;
		Tap(crane);
		Assert.False(level.waterFromKrane.activeSelf);
	}

	[Fact]
	public void Swipe_RunsTheEventsOfItsMainDirectionOnly_ATapRunsNone () {
		GameObject board = null;
		Probe target = null;
		Scene(() => {
			target = Make("Target", 3, 0, typeof(Probe)).GetComponent<Probe>();
			SwipeListener s = (board = Make("Board", 0, 0, typeof(BoxCollider2D), typeof(SwipeListener))).GetComponent<SwipeListener>();
			s.eventsLeft.Add(new EventDelegate(target, "Got", "left"));
			s.eventsRight.Add(new EventDelegate(target, "Got", "right"));
			s.eventsTop.Add(new EventDelegate(target, "Got", "top"));
			s.eventsBottom.Add(new EventDelegate(target, "Got", "bottom"));
		});
		// The larger component of each swipe picks the direction: (-1, 0.6) is left, (1, -0.6)
		// right, (-0.6, 1) top and (0.6, -1) bottom. The short (0.3, 0.3) drag adds nothing.
		Swipe(board, -1, 0.6f);
		Swipe(board, 1, -0.6f);
		Swipe(board, -0.6f, 1);
		Swipe(board, 0.6f, -1);
		Drag(board, new Vector3(0.3f, 0.3f, 0));
		Assert.Equal(new[] { "left", "right", "top", "bottom" }, target.got);
	}

	[Fact]
	public void Shake_RunsTheWiredEvents_ClearedOrRemovedAfterTheyDid () {
		Level003Controller l3 = null;
		GameObject vikl = null;
		Scene(() => {
			l3 = Make("Level003", 0, 0, typeof(Level003Controller)).GetComponent<Level003Controller>();
			l3.lightTop = Make("LightTop", 0, 3).Off();
			l3.blackPoint = Make("BlackPoint", 0, 0);
			l3.viklLight = Make("ViklLight", -2, 1, typeof(SpriteRenderer));
			l3.urna = Make("Urna", 1, -1, typeof(ShakeListener));
			l3.urna.GetComponent<ShakeListener>().Wire(l3, "rotateUrna");
			l3.key = Make("Key", 1, -2, typeof(Animator), typeof(AudioSource), typeof(BoxCollider2D)).Off();
			l3.key.GetComponent<BoxCollider2D>().enabled = false;
			vikl = Make("Vikl", -2, 0, typeof(AudioSource), typeof(BoxCollider2D), typeof(TouchListener));
			vikl.GetComponent<TouchListener>().Wire(l3, "enableLight", vikl);
		});
		// Before vikl is tapped, a shake leaves the urna unturned.
		Shake();
		Assert.Equal(0, l3.urna.transform.rotation.eulerAngles.z, 3);
		Tap(vikl);
		// With the light on, a shake of 1 still shows no key after 0.5 s. A shake of 2 then turns
		// the urna to 105° and, 0.6 s later, makes the key tappable.
		Shake(1);
		Run(0.5f);
		Assert.False(l3.key.activeSelf);
		Shake();
		Run(0.6f);
		Assert.Equal(105, l3.urna.transform.rotation.eulerAngles.z, 1);
		Assert.True(l3.key.GetComponent<BoxCollider2D>().enabled);
		// A third shake lowers the urna from -1 to -1.1.
		Shake();
		Run(0.5f);
		Assert.Equal(-1.1f, l3.urna.transform.position.y, 3);

		Level053Controller l53 = null;
		GameObject basin = null;
		Scene(() => {
			l53 = Level<Level053Controller>("Level053");
			l53.gameObject.Add<ShakeListener>().Wire(l53, "showClothes");
			l53.clothes = Make("Clothes", 0, 1).Off();
			l53.powderPart = Make("PowderPart", 0, 2);
			basin = l53.basin = Make("Basin", -1, -2, typeof(AudioSource), typeof(BoxCollider2D), typeof(DragListener), typeof(Level053Basin));
			basin.GetComponent<Level053Basin>().water = Make("Water", 2, 1).Off();
			Make("basinCollider", 2, 0, typeof(BoxCollider2D));
		});
		// Before the basin has been dragged onto basinCollider, the shake leaves the clothes
		// hidden.
		Shake();
		Assert.False(l53.clothes.activeSelf);
		Drag(basin, new Vector3(2, 0, 0));
		Run(2.6f);
		// 2.6 s after the drop, the basin can no longer be dragged.
		Assert.False(basin.GetComponent<DragListener>().isTouch);
		Shake();
		Assert.True(l53.clothes.activeSelf);
		Assert.False(l53.powderPart.activeSelf);
		// Once the shake has shown the clothes, the ShakeListener is destroyed, and GetComponent
		// reports it as null because destroyed components are skipped.
		Assert.Null(l53.GetComponent<ShakeListener>());
	}

	[Fact]
	public void Tilt_PushesTheBodyByTheTiltOnAPhone_ByTheArrowsOnADesktop () {
		bool desktop = ExtraManager.isDesktop;
		try {
			Rigidbody2D ball = null, flat = null;
			ExtraManager.isDesktop = false;
			Scene(() => {
				// Only AccelerometerListener is listed, so the Rigidbody2D comes from its
				// RequireComponent. Gravity is zeroed so that only the listener moves the bodies.
				ball = Make("Ball", -1, 0, typeof(AccelerometerListener)).GetComponent<Rigidbody2D>();
				flat = Make("Flat", 1, 0, typeof(AccelerometerListener)).GetComponent<Rigidbody2D>();
				flat.GetComponent<AccelerometerListener>().isX = false;
				ball.gravityScale = flat.gravityScale = 0;
			});
			Input.acceleration = new Vector3(0.5f, -0.3f, -0.8f);
			Run(0.2f);
			Assert.True(ball.velocity.x > 0 && ball.velocity.y < 0);
			Assert.True(flat.velocity.x == 0 && flat.velocity.y < 0);

			ExtraManager.isDesktop = true;
			Scene(() => {
				ball = Make("Ball", 0, 0, typeof(AccelerometerListener)).GetComponent<Rigidbody2D>();
				ball.gravityScale = 0;
			});
			// On a desktop the tilt (-1, -1) must not count. With Left, Right and Up all held, the
			// ball is expected to go right and up.
			Input.acceleration = new Vector3(-1, -1, 0);
			Input.SetKey(KeyCode.LeftArrow, true);
			Input.SetKey(KeyCode.RightArrow, true);
			Input.SetKey(KeyCode.UpArrow, true);
			Run(0.2f);
			Assert.True(ball.velocity.x > 0 && ball.velocity.y > 0);
		} finally {
			ExtraManager.isDesktop = desktop;
		}
	}

	[Fact]
	public void Door_OpensOnceAfterItsDelay_TapOnTheTouchableOpenDoorLeaves () {
		Exit exit = null;
		ExitEvents events = null;
		Animator anim = null;
		Scene(() => {
			SetScene("Level005");
			Make("ScenesManager", 0, 0, typeof(ScenesManager));
			exit = Door();
			exit.nextScene = "Level006";
			exit.openSprite = new Sprite();
			events = Make("ExitEvents", 0, 0, typeof(ExitEvents)).GetComponent<ExitEvents>();
			events.exit = exit;
			AnimatorSetTrigger trigger = Make("DoorAnim", 0, 0, typeof(Animator), typeof(AnimatorSetTrigger)).GetComponent<AnimatorSetTrigger>();
			anim = trigger.animator = trigger.GetComponent<Animator>();
			trigger.trigger = "open";
			exit.Wire(trigger, "setTrigger");
		});
		// A tap on the closed door stays in Level005.
		Tap(exit.gameObject);
		Assert.Equal("Level005", Active);
		events.touchableDisable();
		exit.openDelayed_1();
		exit.openDelayed_2();
		// The door opens between 0.96 s and 1.02 s after the delayed calls.
		Run(0.96f);
		Assert.False(exit.isOpen);
		Run(0.06f);
		Assert.True(exit.isOpen);
		Assert.Same(exit.openSprite, exit.GetComponent<SpriteRenderer>().sprite);
		// With touch disabled, a tap on the open door still stays.
		Tap(exit.gameObject);
		Assert.Equal("Level005", Active);
		Run(1.1f);
		events.open();
		Assert.Equal(new[] { "open" }, anim.triggers);
		events.touchableEnable();
		Tap(exit.gameObject);
		// Leaving destroys the old scene's objects, so exit now converts to false.
		Assert.Equal("Level006", Active);
		Assert.False(exit);

		Scene(() => {
			exit = Door();
			events = Make("ExitEvents", 0, 0, typeof(ExitEvents)).GetComponent<ExitEvents>();
			events.exit = exit;
		});
		// On a fresh door with no delayed calls, events.open opens it at once.
		events.open();
		Assert.True(exit.isOpen);
	}

	[Fact]
	public void FormulaLock_RightSpellingLocksTheBoxesAndOpensTheDoor_WrongDoesNot () {
		Exit exit = null;
		GameObject[] boxes = new GameObject[7];
		Scene(() => {
			exit = Door();
			ControllerLockPassword lockPass = Level<ControllerLockPassword>("Lock");
			lockPass.arrKey = boxes;
			for (int i = 0; i < 7; i++) {
				boxes[i] = Make("Box" + i, i - 3, 0, typeof(BoxCollider2D), typeof(NumericBox));
				boxes[i].GetComponent<NumericBox>().alfabet = new[] { "a", "b", "^", "2", "+" };
				boxes[i].GetComponent<NumericBox>().Wire(lockPass, "checkFinish");
			}
		});
		// Taps per box. Counting one symbol per tap from a, they spell a^2+a^2, which is refused:
		// after 1.1 s the door is shut and box 0 still takes taps.
		int[] taps = { 1, 3, 4, 5, 1, 3, 4 };
		for (int i = 0; i < 7; i++) {
			for (int n = 0; n < taps[i]; n++) {
				Tap(boxes[i]);
			}
		}
		Run(1.1f);
		Assert.False(exit.isOpen);
		Assert.True(boxes[0].GetComponent<BoxCollider2D>().enabled);
		// A second tap makes box 4 b. The tap on box 0 then leaves it at a because the boxes are
		// locked, and the door opens after its delay.
		Tap(boxes[4]);
		Tap(boxes[0]);
		Assert.Equal("a", boxes[0].GetComponent<NumericBox>().currentAlfabet);
		Assert.False(exit.isOpen);
		Run(1.1f);
		Assert.True(exit.isOpen);
	}

	[Fact]
	public void BackKey_OpensTheLevelMenuAndClosesItAgain () {
		GameObject menu = null;
		Scene(() => {
			menu = Make("Menu", 0, 0).Off();
			Make("Settings", 0, 0, typeof(Settings), typeof(BackButtonListener)).GetComponent<Settings>().menu = menu;
			// A BackButtonListener without Settings beside it must not disturb the menu toggle.
			Make("NoSettings", 0, 0, typeof(BackButtonListener));
		});
		Key(KeyCode.Escape);
		Assert.True(menu.activeSelf);
		Key(KeyCode.Escape);
		Assert.False(menu.activeSelf);
	}

	[Fact]
	public void BackKey_GoesToTheMainMenu () {
		GameObject button = null;
		Scene(() => {
			SetScene("Level010");
			Make("ScenesManager", 0, 0, typeof(ScenesManager));
			button = Make("Back", 0, 0, typeof(ButtonBackGoMenu));
		});
		Run(0.1f);
		Assert.Equal("Level010", Active);
		// Escape leaves for MainMenu, which destroys the back button along with the old scene.
		Key(KeyCode.Escape);
		Assert.Equal("MainMenu", Active);
		Assert.False(button);
	}

	[Fact]
	public void Restart_ReloadsTheActiveScene () {
		GameObject restart = null, item = null;
		Scene(() => {
			SetScene("Level005");
			Make("ScenesManager", 0, 0, typeof(ScenesManager));
			item = Make("Item", 1, 1);
			restart = Button("Restart", 2, 4, Make("RestartLevel", 0, 0, typeof(RestartLevel)).GetComponent<RestartLevel>(), "restartLevel").gameObject;
		});
		// Reloading keeps the scene name but destroys every object that was in it.
		Tap(restart);
		Assert.Equal("Level005", Active);
		Assert.False(item);
		Assert.False(restart);
	}

	[Fact]
	public void Ads_ShownAtStart_HiddenAtStartAndAgainEveryTwoSeconds () {
		Scene(() => {
			Make("AdsManager", 0, 0, typeof(AdsManager));
			Make("Banner", 0, 0, typeof(ShowAdmobAds));
		});
		Host.Step();
		Assert.True(AdsManager.Instance.isBannerShown);

		Scene(() => {
			Make("AdsManager", 0, 0, typeof(AdsManager));
			Make("NoBanner", 0, 0, typeof(HideAdmobAds));
		});
		// HideAdmobAds hides a banner shown before its first step. Each later show lasts at least
		// 1.9 s and ends by 2.1 s.
		AdsManager.Instance.showAdmobAds();
		Host.Step();
		Assert.False(AdsManager.Instance.isBannerShown);
		foreach (float t in new[] { 1.9f, 1.8f }) {
			AdsManager.Instance.showAdmobAds();
			Run(t);
			Assert.True(AdsManager.Instance.isBannerShown);
			Run(2.1f - t);
			Assert.False(AdsManager.Instance.isBannerShown);
		}
	}

	[Fact]
	public void SmallBehaviours_TriggerOnceOrEveryTime_HelpOverlayShowAndHide () {
		Animator anim = null;
		GameObject once = null, every = null, helpButton = null, help = null;
		Scene(() => {
			AnimatorSetTrigger trigger = Make("Anim", 0, 0, typeof(Animator), typeof(AnimatorSetTrigger)).GetComponent<AnimatorSetTrigger>();
			anim = trigger.animator = trigger.GetComponent<Animator>();
			trigger.trigger = "play";
			once = Button("Once", -2, 0, trigger, "setTrigger").gameObject;
			once.GetComponent<TouchListener>().clearAfterExecuting = true;
			every = Button("Every", 2, 0, trigger, "setTrigger").gameObject;
			help = Make("HelpPhoneTilt", 0, 2, typeof(BoxCollider2D), typeof(TouchListener), typeof(HelpPhoneTilt)).Off();
			help.GetComponent<TouchListener>().Wire(help.GetComponent<HelpPhoneTilt>(), "hide");
			helpButton = Button("Help", 2, 3, help.GetComponent<HelpPhoneTilt>(), "show").gameObject;
		});
		// Once clears its events after the first run and Every keeps them, so four taps give three
		// triggers.
		Tap(once);
		Tap(once);
		Tap(every);
		Tap(every);
		Assert.Equal(3, anim.triggers.Count);
		Tap(helpButton);
		Assert.True(help.activeSelf);
		Tap(help);
		Assert.False(help.activeSelf);
	}

	[Fact]
	public void SmallBehaviours_CameraAspect_ContinuousRotationPlayAndStop () {
		Camera ui = null;
		TweenContinuousRotation rotor = null;
		Scene(() => {
			Camera.main.aspect = 1;
			ui = Make("UICamera", 0, 0, typeof(Camera)).GetComponent<Camera>();
			ui.aspect = 0.75f;
			Make("CameraAspect", 0, 0, typeof(CameraAspect));
			rotor = Make("Rotor", 0, 0, typeof(TweenContinuousRotation)).GetComponent<TweenContinuousRotation>();
			rotor.eulerAngles = new Vector3(0, 0, 3);
		});
		// Both cameras end at aspect 0.6, whatever they started with.
		Run(0.1f);
		Assert.Equal(0.6f, Camera.main.aspect);
		Assert.Equal(0.6f, ui.aspect);
		Assert.Equal(0, rotor.transform.rotation.eulerAngles.z, 3);
		// Nothing turns before play. 0.2 s of play reaches 30°, which is 150° a second from a
		// setting of 3, and stop holds it there.
		rotor.play();
		Run(0.2f);
		Assert.Equal(30, rotor.transform.rotation.eulerAngles.z, 2);
		rotor.stop();
		Run(0.2f);
		Assert.Equal(30, rotor.transform.rotation.eulerAngles.z, 2);
	}
}
