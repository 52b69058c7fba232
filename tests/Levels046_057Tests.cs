using System;
using UnityEngine;
using Xunit;

public class Levels046_057Tests {
	static AudioSource Audio () {
		return Play.Make("Audio", 0, -6, typeof(AudioSource)).GetComponent<AudioSource>();
	}

	static T Level<T> () where T : Component, new() {
		return Play.Make("Level", 0, 0, typeof(AudioSource), typeof(T)).GetComponent<T>();
	}

	static GameObject Off (GameObject go) {
		go.SetActive(false);
		return go;
	}

	// A scene object running a level call: when tapped, or (item) when an inventory item is used on it.
	static GameObject On (string name, float x, float y, MonoBehaviour level, string method, bool item, params object[] args) {
		GameObject go = Play.Make(name, x, y, typeof(BoxCollider2D), typeof(TouchListener));
		go.GetComponent<TouchListener>().Wire(level, method, args).isTouch = !item;
		return go;
	}

	static GameObject Item (string name, float x, float y) {
		GameObject go = Play.Make(name, x, y, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(Entity));
		go.GetComponent<SpriteRenderer>().sortingOrder = 1;
		return go;
	}

	static void Bag () {
		Play.Make("Inventory", 0, -4, typeof(Inventory)).GetComponent<Inventory>().getEntity = new[] {
			Play.Make("Slot1", -2, -4, typeof(InventorySlot)).GetComponent<InventorySlot>(),
			Play.Make("Slot2", -1, -4, typeof(InventorySlot)).GetComponent<InventorySlot>() };
	}

	[Fact]
	public void Level046_HexagonsTurnedToZeroOpenTheDoor () {
		Level046Controller c = null;
		Exit exit = null;
		UnityEngine.Random.InitState(46);
		Play.Scene(() => {
			exit = Play.Door();
			c = Level<Level046Controller>();
			c.arrHexagons = new GameObject[3];
			for (int i = 0; i < 3; i++) {
				c.arrHexagons[i] = Play.Make("Hexagon" + i, 1.5f * i - 1.5f, 0, typeof(CircleCollider2D), typeof(Level046Hexagon)).Under(c.gameObject);
			}
			c.bigCollider = Off(Play.Make("bigCollider", 0, 0));
			c.clickAudio = Audio();
			c.magicAudio = Audio();
		});
		Play.Run(0.1f);
		GameObject h = c.arrHexagons[0];
		float z = h.transform.rotation.eulerAngles.z;
		Play.Tap(h);
		Play.Tap(h);
		Play.Run(0.6f);
		Assert.Equal((z + 60) % 360, h.transform.rotation.eulerAngles.z);
		foreach (GameObject hex in c.arrHexagons) {
			for (int n = (int)Math.Round((360 - hex.transform.rotation.eulerAngles.z) / 60) % 6; n > 0; n--) {
				Play.Tap(hex);
				Play.Run(0.6f);
			}
		}
		Assert.True(c.bigCollider.activeSelf);
		Assert.False(exit.isOpen);
		Play.Run(3f);
		Assert.True(exit.isOpen);
	}

	[Fact]
	public void Level047_RopeThenBatteriesMoveTheCabinet () {
		Level047Controller c = null;
		Exit exit = null;
		GameObject rope = null, bat = null;
		Play.Scene(() => {
			exit = Play.Door();
			Bag();
			c = Level<Level047Controller>();
			c.shkaf = On("Shkaf", -1.5f, 1, c, "ropeToShkaf", true);
			c.shkaf.AddComponent<AudioSource>();
			On("Lebedka", 1.5f, 1, c, "bateriesToLebedka", true);
			c.rope = rope = Item("Rope", -1, -1.5f);
			bat = Item("Bateries", 1, -1.5f);
			c.ropeInShkaf = Off(Play.Make("RopeInShkaf", -1.5f, 1));
			c.ropeInShkaf2 = Off(Play.Make("RopeInShkaf2", -1.5f, 1));
		});
		Play.Tap(rope);
		Play.Tap(bat);
		Play.Drag(bat, new Vector3(1.5f, 1));
		Assert.True(bat != null);
		Assert.Equal(new Vector3(-1, -4), bat.transform.position);
		Play.Drag(rope, new Vector3(-1.5f, 1));
		Assert.True(c.ropeInShkaf.activeSelf && !rope.activeSelf);
		Play.Drag(bat, new Vector3(1.5f, 1));
		Play.Run(0.1f);
		Assert.True(bat == null);
		Play.Run(3.7f);
		Assert.Equal(-0.7f, c.shkaf.transform.position.x, 3);
		Assert.True(exit.isOpen);
	}

	[Fact]
	public void Level048_IconsTappedToTheirColours () {
		Level048Controller c = null;
		Exit exit = null;
		Color[] colors = { Color.red, Color.green, Color.white, Color.magenta };
		UnityEngine.Random.InitState(48);
		Play.Scene(() => {
			exit = Play.Door();
			c = Level<Level048Controller>();
			c.arrColors = colors;
			c.arrIcons = new GameObject[3];
			for (int i = 0; i < 3; i++) {
				c.arrIcons[i] = Play.Make("Icon" + i, 1.5f * i - 1.5f, 0, typeof(SpriteRenderer), typeof(CircleCollider2D), typeof(Level048Icon));
				c.arrIcons[i].GetComponent<Level048Icon>().trueColor = colors[i];
			}
			c.clickAudio = Audio();
			c.magicAudio = Audio();
		});
		Play.Run(0.1f);
		Level048Icon first = c.arrIcons[0].GetComponent<Level048Icon>();
		for (int k = 0; k < 5 && !first.isTrueColor; k++) {
			Play.Tap(first.gameObject);
		}
		Play.Tap(first.gameObject);
		Assert.False(first.isTrueColor);
		foreach (GameObject icon in c.arrIcons) {
			for (int k = 0; k < 5 && !icon.GetComponent<Level048Icon>().isTrueColor; k++) {
				Play.Tap(icon);
			}
		}
		Assert.False(c.arrIcons[2].GetComponent<CircleCollider2D>().enabled);
		Play.Run(2.1f);
		Assert.True(exit.isOpen);
	}

	[Fact]
	public void Level050_HexesDroppedOnHexagonsOpenTheDoor () {
		Level050Controller c = null;
		Exit exit = null;
		GameObject[] hex = new GameObject[4];
		Play.Scene(() => {
			exit = Play.Door();
			c = Level<Level050Controller>();
			c.arrHexagons = new GameObject[4];
			for (int i = 0; i < 4; i++) {
				c.arrHexagons[i] = Play.Make("hexagon" + i, 1.5f * i - 2.25f, 1, typeof(CircleCollider2D), typeof(Level050Hexagon));
				hex[i] = Play.Make("Hex" + i, 1.5f * i - 2.25f, -1.5f, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(DragListener), typeof(Level050Hex));
				hex[i].GetComponent<Level050Hex>().hexColor = i < 3 ? "red" : "blue";
			}
			c.bigCollider = Off(Play.Make("bigCollider", 0, 0));
			c.clickAudio = Audio();
			c.magicAudio = Audio();
		});
		Play.Drag(hex[3], new Vector3(0, -3));
		Assert.Equal(new Vector3(2.25f, -1.5f), hex[3].transform.position);
		for (int i = 0; i < 4; i++) {
			Play.Drag(hex[i], c.arrHexagons[i].transform.position);
			Play.Run(0.5f);
		}
		Assert.True(c.bigCollider.activeSelf);
		Play.Run(3.2f);
		Assert.True(exit.isOpen);
	}

	[Fact]
	public void Level051_PencilOverTheSheetRevealsIt () {
		Level051Controller c = null;
		GameObject pencil = null, box = null;
		Play.Scene(() => {
			c = Level<Level051Controller>();
			c.pencilContainer = Off(Play.Make("PencilContainer", -1, 1));
			Play.Make("Pencil", -1, 1, typeof(Animator)).Under(c.pencilContainer).GetComponent<Animator>().enabled = false;
			Bag();
			c.list = On("List", 0, 1, c, "pencilToBoard", true);
			pencil = Item("Pencil", 1.5f, -1.5f);
			pencil.GetComponent<SpriteRenderer>().enabled = false;
			box = On("Box", -1.5f, -1.5f, c, "clickToPencil", false, pencil);
		});
		Play.Tap(box);
		Assert.True(pencil.GetComponent<SpriteRenderer>().enabled);
		Play.Tap(pencil);
		Play.Drag(pencil, c.list.transform.position);
		Assert.True(c.pencilContainer.activeSelf);
		Play.Run(1.8f);
		Assert.Equal(0, c.list.transform.localScale.x, 3);
		Assert.True(c.pencilContainer.transform.Find("Pencil").GetComponent<Animator>().enabled);
		Assert.False(c.pencilContainer.activeSelf);
	}

	[Fact]
	public void Level052_RocksMovedOntoTheirRings () {
		Level052Controller c = null;
		Exit exit = null;
		GameObject red = null, blue = null;
		Play.Scene(() => {
			exit = Play.Door();
			c = Level<Level052Controller>();
			Level052Cell[] cells = new Level052Cell[3];
			string[] colors = { "Red", "Blue", "Green" };
			for (int i = 0; i < 3; i++) {
				cells[i] = Play.Make("Ring" + colors[i], i == 2 ? 0 : 2 * i - 1, i == 2 ? 1.5f : 0, typeof(BoxCollider2D), typeof(Level052Cell)).GetComponent<Level052Cell>();
				cells[i].ringColor = colors[i];
			}
			for (int i = 0; i < 3; i++) {
				cells[i].arrAvailableCells = new[] { cells[(i + 1) % 3].gameObject, cells[(i + 2) % 3].gameObject };
			}
			red = Play.Make("RockRed", 1, 0, typeof(SpriteRenderer), typeof(CircleCollider2D), typeof(Level052Rock));
			blue = Play.Make("RockBlue", -1, 0, typeof(SpriteRenderer), typeof(CircleCollider2D), typeof(Level052Rock));
			foreach (GameObject r in new[] { red, blue }) {
				r.GetComponent<CircleCollider2D>().radius = 0.25f;
				r.GetComponent<SpriteRenderer>().sortingOrder = 1;
			}
			c.arrRocks = new[] { red, blue };
			c.bigCollider = Off(Play.Make("bigCollider", 0, 0));
			c.clickAudio = Audio();
			c.magicAudio = Audio();
		});
		Play.Run(0.1f);
		Play.Tap(red);
		Play.Run(0.6f);
		Assert.Equal(new Vector3(0, 1.5f), red.transform.position);
		Assert.False(red.GetComponent<Level052Rock>().isTrueColor);
		Play.Tap(blue);
		Play.Run(0.6f);
		Play.Tap(red);
		Play.Run(0.6f);
		Assert.Equal(new Vector3(-1, 0), red.transform.position);
		Assert.True(c.bigCollider.activeSelf);
		Play.Run(2.8f);
		Assert.True(exit.isOpen);
	}
}
