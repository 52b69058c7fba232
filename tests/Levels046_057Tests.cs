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
}
