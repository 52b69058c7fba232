/*
 * Three xUnit tests build a small scene for levels 087, 088 and 089 through the static Play
 * helpers. Each test then drives that scene with drags, taps and timed runs, and asserts that the
 * exit opens only once the whole puzzle is solved. Locals are assigned inside the Scene callback,
 * and the steps after it rely on those assignments.
 */
using UnityEngine;
using Xunit;
using static Play;

public class Levels087_089Tests {
	[Fact]
	public void Level087_RopesTiedToEveryBalloonPart_OpenTheDoor () {
		Exit exit = null;
		GameObject[] ropes = new GameObject[2], parts = new GameObject[2];
		Scene(() => {
			exit = Door();
			Level<Level087Controller>("Balloon").ballonPartsCount = 2;
			for (int i = 0; i < 2; i++) {
				// Parts sit at x = -1.5 and 1.5 and ropes at x = -2 and 2, so each rope starts
				// beside its part but not on it.
				parts[i] = Make("circle_part" + i, i * 3 - 1.5f, 1.5f, typeof(BoxCollider2D));
				Make("bant", i * 3 - 1.5f, 1.5f).Under(parts[i]).Off();
				ropes[i] = Make("rope" + i, i * 4 - 2, -2, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(DragListener), typeof(Level087Rope));
			}
		});
		// The origin touches no part, so the rope must return to its start at (-2, -2).
		Drag(ropes[0], Vector3.zero);
		Run(0.3f);
		Assert.Equal(new Vector3(-2, -2, 0), ropes[0].transform.position);
		Drag(ropes[0], parts[0].transform.position);
		Run(0.2f);
		Assert.True(parts[0].transform.Find("bant").gameObject.activeSelf);
		// Once a rope is tied, both colliders are disabled, so neither that rope nor that part can
		// be used again.
		Assert.False(ropes[0].GetComponent<BoxCollider2D>().enabled || parts[0].GetComponent<BoxCollider2D>().enabled);
		Run(1.1f);
		// With ballonPartsCount at 2, tying one part leaves the door shut.
		Assert.False(exit.isOpen);
		Drag(ropes[1], parts[1].transform.position);
		Run(1.2f);
		Assert.True(exit.isOpen);
	}

	[Fact]
	public void Level088_SlidersMatchTheRedWave_OpenTheDoor () {
		Exit exit = null;
		GameObject posX = null, scaleY = null;
		Scene(() => {
			exit = Door();
			Level088Controller level = Level<Level088Controller>("Level088");
			level.sinusoidaRed = Make("SinusoidaRed", 0, 0);
			// The pairs are checker (1,1)→target (1.3,2), (-1,-1)→(-0.7,-2) and (1,0)→(1.3,0).
			// Every x shifts by 0.3 and every y doubles, so both sliders must be moved.
			float[] at = { 1, 1, -1, -1, 1, 0 }, target = { 1.3f, 2, -0.7f, -2, 1.3f, 0 };
			level.levelCheckerList = new Level088FinishChecker[3];
			for (int i = 0; i < 3; i++) {
				GameObject c = Make("Checker", at[2 * i], at[2 * i + 1], typeof(BoxCollider2D), typeof(Level088FinishChecker)).Under(level.sinusoidaRed);
				level.levelCheckerList[i] = c.GetComponent<Level088FinishChecker>();
				// The checker and target colliders share a 0.1 by 0.1 size, so they meet only when
				// the match is close.
				c.GetComponent<BoxCollider2D>().size = Make("ccenterColider", target[2 * i], target[2 * i + 1], typeof(BoxCollider2D)).GetComponent<BoxCollider2D>().size = new Vector2(0.1f, 0.1f);
			}
			posX = Make("SliderPosX", -2, -4, typeof(BoxCollider2D), typeof(Level088Slider));
			scaleY = Make("SliderScaleY", 0, -4, typeof(BoxCollider2D), typeof(Level088Slider));
			posX.GetComponent<Level088Slider>().dragAreaTo = scaleY.GetComponent<Level088Slider>().dragAreaTo = new Vector2(0, 3);
		});
		void Slide (GameObject slider, float dy) {
			Vector3 to = slider.transform.position + new Vector3(0, dy, 0);
			Press(slider.transform.position);
			Move(to);
			Move(to + new Vector3(0.1f, 0, 0), 1);
			Release();
		}
		Run(0.1f);
		Slide(posX, 0.9f);
		Run(1.1f);
		// Only the position slider has moved, so the scale is still wrong.
		Assert.False(exit.isOpen);
		Slide(scaleY, 1);
		Run(1.1f);
		Assert.True(exit.isOpen);
	}

	[Fact]
	public void Level089_LightTheLampMoveItTakeTheKey_UnlockTheDoor () {
		Exit exit = null;
		GameObject lightSwitch = null, lamp = null, key = null, doorlock = null, cover = null;
		Inventory bag = null;
		Scene(() => {
			exit = Door();
			bag = Bag(1);
			Level089Controller level = Level<Level089Controller>();
			level.light1 = Make("Light", 2, 2).Off();
			cover = level.lampCollider = Make("lampCollider", 2, 0, typeof(BoxCollider2D));
			key = level.key = Item("Key", 2, 0);
			key.GetComponent<Entity>().Wire(level, "clickToKey");
			key.Off();
			lamp = level.lampTop = Make("LampTop", 2, 0, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(DragListener), typeof(Level089LampTop));
			lamp.GetComponent<SpriteRenderer>().sortingOrder = 6;
			// The lamp's collider starts disabled, so the first drag leaves the lamp at (2,0).
			lamp.GetComponent<BoxCollider2D>().enabled = false;
			lamp.GetComponent<Level089LampTop>().key = key;
			lamp.GetComponent<Level089LampTop>().light1 = level.light1;
			lightSwitch = Button("Switch", -2, 0, level, "onOffLight").gameObject;
			doorlock = level.doorlock = Button("Doorlock", 0, 2, level, "openDoor", key).gameObject;
		});
		Drag(lamp, new Vector3(2, 2.5f, 0));
		Assert.Equal(new Vector3(2, 0, 0), lamp.transform.position);
		Tap(lightSwitch);
		Run(0.3f);
		Assert.True(key.activeSelf);
		// The key is shown but not yet clickable while the lamp still covers it.
		Assert.False(key.GetComponent<BoxCollider2D>().enabled);
		Drag(lamp, new Vector3(2, 2.5f, 0));
		Assert.Equal(new Vector3(2, 2.5f, 0), lamp.transform.position);
		Tap(key);
		Assert.Same(key.GetComponent<Entity>(), bag.getEntity[0].get());
		Assert.False(cover.activeSelf);
		Drag(key, doorlock.transform.position);
		Assert.False(doorlock.activeSelf);
		Run(1.1f);
		Assert.True(exit.isOpen);
	}
}
