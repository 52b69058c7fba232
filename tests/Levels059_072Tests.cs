using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class Levels059_072Tests {
	static GameObject Box (string name, float x, float y, float w, float h, GameObject parent = null) {
		GameObject go = Make(name, x, y, typeof(BoxCollider2D));
		go.GetComponent<BoxCollider2D>().size = new Vector2(w, h);
		return parent == null ? go : go.Under(parent);
	}

	static TouchListener Button (string name, float x, float y, MonoBehaviour target, string method, params object[] args) {
		return Make(name, x, y, typeof(BoxCollider2D), typeof(TouchListener)).GetComponent<TouchListener>().Wire(target, method, args);
	}

	[Fact]
	public void Level059_SwipeBallsIntoHoles () {
		Level059Controller c = null;
		GameObject a = null, menu = null, preview = null;
		Exit exit = null;
		void Build () => Scene(() => {
			exit = Door();
			menu = Make("Menu", 0, 0);
			menu.SetActive(false);
			Make("Settings", 2.5f, 4.5f, typeof(Settings)).GetComponent<Settings>().menu = menu;
			GameObject board = Make("Board", 0, 0, typeof(AudioSource));
			c = board.AddComponent<Level059Controller>();
			c.magicAudio = c.swipeAudio = c.clickAudio = c.dropAudio = board.GetComponent<AudioSource>();
			c.moveDistance = 1;
			c.moveColliderDistance = 0.6f;
			c.desk1 = Make("Desk1", 0, 0).Under(board);
			c.swipeCollider = Make("SwipeCollider", 0, 0);
			preview = c.desk2 = Button("Desk2", 0, -3, c, "scaleMinigame").gameObject;
			preview.transform.localScale = Vector3.one * 0.3f;
			GameObject Ball (float x, float y) {
				GameObject b = Box("ball", x, y, 0.8f, 0.8f, c.desk1);
				b.AddComponent<Level059Ball>();
				GameObject centre = Make("centerCollider", x, y, typeof(BoxCollider2D)).Under(b);
				centre.transform.localScale = Vector3.one * 0.2f;
				centre.SetActive(false);
				return b;
			}
			c.arrMoveObjects = new[] { a = Ball(0, 0), Ball(1, -1) };
			Box("blueSquare", -2, 0, 1, 1, c.desk1);
			Box("lunka1", -1, 0, 1, 1, c.desk1);
			Box("lunka2", -1, -1, 1, 1, c.desk1);
			Box("red_cell", 1, 0, 1, 1, c.desk1);
			c.desk1.SetActive(false);
			c.swipeCollider.SetActive(false);
		});
		Build();
		Tap(preview);
		Run(0.5f);
		Assert.True(c.desk1.activeSelf && c.swipeCollider.activeSelf);
		c.swipeRight();
		Run(1);
		Assert.Equal(Vector3.zero, a.transform.localScale);
		Assert.True(menu.activeSelf);

		Build();
		Tap(preview);
		Run(0.5f);
		c.swipeLeft();
		Run(0.6f);
		Assert.True(c.swipeCollider.activeSelf);
		c.swipeLeft();
		Run(3.7f);
		Assert.Equal(new Vector3(-1, 0, 0), a.transform.localPosition);
		Assert.True(exit.isOpen);
	}
}
