using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The host's part for a test: builds a scene's objects, then plays it with the pointer, keys and clock.
/// </summary>
public static class Play {
	/// <summary>
	/// A fresh world holding a camera and the touch input; build adds the level's objects, which
	/// then wake together, as when a scene loads.
	/// </summary>
	public static void Scene (Action build) {
		Host.Reset();
		Host.Load(() => {
			Make("Main Camera", 0, 0, typeof(Camera)).transform.position = new Vector3(0, 0, -10);
			Make("ExtraManager", 0, 0, typeof(ExtraManager));
			build();
		});
	}

	/// <summary>
	/// An object at (x, y) with the given components, under parent if one is given.
	/// </summary>
	public static GameObject Make (string name, float x, float y, params Type[] components) {
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3(x, y, 0);
		foreach (Type t in components) {
			typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(t).Invoke(go, null);
		}
		return go;
	}

	public static GameObject Under (this GameObject go, GameObject parent) {
		go.transform.parent = parent.transform;
		return go;
	}

	public static T Add<T> (this GameObject go) where T : Component, new() {
		return go.GetComponent<T>() ?? go.AddComponent<T>();
	}

	/// <summary>
	/// Sets a field by name, private ones too, as a scene's saved values would.
	/// </summary>
	public static T Set<T> (this T target, string field, object value) {
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
		return target;
	}

	public static GameObject Off (this GameObject go) {
		go.SetActive(false);
		return go;
	}

	/// <summary>
	/// The level's controller on an object with an AudioSource, which every AudioSource field gets.
	/// </summary>
	public static T Level<T> (string name = "Items") where T : MonoBehaviour, new() {
		T c = Make(name, 0, 0, typeof(AudioSource), typeof(T)).GetComponent<T>();
		foreach (FieldInfo f in typeof(T).GetFields().Where(f => f.FieldType == typeof(AudioSource))) {
			f.SetValue(c, c.GetComponent<AudioSource>());
		}
		return c;
	}

	/// <summary>
	/// A scene holding the level's controller and the door; build adds the rest.
	/// </summary>
	public static T Level<T> (Action<T> build, string name = "Items") where T : MonoBehaviour, new() {
		T c = null;
		Scene(() => {
			c = Level<T>(name);
			Door();
			build(c);
		});
		return c;
	}

	/// <summary>
	/// A scene button: a tap runs the level's method; with item, only that inventory item used on it does.
	/// </summary>
	public static TouchListener Button (string name, float x, float y, MonoBehaviour level, string method, GameObject item = null, params object[] args) {
		return Make(name, x, y, typeof(BoxCollider2D)).Listener(level, method, item, args);
	}

	/// <summary>
	/// A TouchListener on go, as Button's; an object taking two items holds two.
	/// </summary>
	public static TouchListener Listener (this GameObject go, MonoBehaviour level, string method, GameObject item = null, params object[] args) {
		TouchListener t = go.AddComponent<TouchListener>().Wire(level, method, args);
		t.isTouch = item == null;
		t.item = item;
		return t;
	}

	/// <summary>
	/// A scene item that a tap picks up.
	/// </summary>
	public static GameObject Item (string name, float x, float y) {
		GameObject go = Make(name, x, y, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(Entity));
		go.GetComponent<SpriteRenderer>().sortingOrder = 5;
		return go;
	}

	/// <summary>
	/// The Inventory with its slots in a row along the bottom.
	/// </summary>
	public static Inventory Bag (int slots) {
		Inventory inv = Make("Inventory", 0, -4.5f, typeof(Inventory)).GetComponent<Inventory>();
		inv.getEntity = Enumerable.Range(0, slots).Select(i => Make("Slot", i - 2.5f, -4.5f, typeof(InventorySlot)).Under(inv.gameObject).GetComponent<InventorySlot>()).ToArray();
		return inv;
	}

	/// <summary>
	/// The door: an object named "Exit" with its Exit.
	/// </summary>
	public static Exit Door () {
		return Make("Exit", 0, 4, typeof(SpriteRenderer), typeof(AudioSource), typeof(BoxCollider2D), typeof(Exit)).GetComponent<Exit>();
	}

	/// <summary>
	/// Wires a scene call into a listener's events, as the scene's inspector does.
	/// </summary>
	public static T Wire<T> (this T listener, MonoBehaviour target, string method, params object[] args) where T : EventListener {
		listener.events.Add(new EventDelegate(target, method, args));
		return listener;
	}

	/// <summary>
	/// A SwipeListener on go running the target's methods named for a swipe left, right, top and
	/// bottom (null: none), as the scene's inspector wires them.
	/// </summary>
	public static GameObject Swipes (this GameObject go, MonoBehaviour target, string left, string right, string top, string bottom, params object[] args) {
		SwipeListener s = go.Add<SwipeListener>();
		foreach (var (list, method) in new[] { (s.eventsLeft, left), (s.eventsRight, right), (s.eventsTop, top), (s.eventsBottom, bottom) }.Where(p => p.Item2 != null)) {
			list.Add(new EventDelegate(target, method, args));
		}
		return go;
	}

	public static void Run (float seconds) {
		Host.Advance(seconds);
	}

	static void Pointer (Vector3 world) {
		Input.mousePosition = Camera.main.WorldToScreenPoint(world);
	}

	public static void Press (Vector3 world) {
		Pointer(world);
		Input.SetMouseButton(true);
		Host.Step();
	}

	/// <summary>
	/// Moves the held pointer to world in a few frames.
	/// </summary>
	public static void Move (Vector3 world, int frames = 5) {
		Vector3 from = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		for (int i = 1; i <= frames; i++) {
			Pointer(Vector3.Lerp(from, world, i / (float)frames));
			Host.Step();
		}
	}

	public static void Release () {
		Input.SetMouseButton(false);
		Host.Step();
	}

	public static void Tap (GameObject go) {
		Press(go.transform.position);
		Release();
	}

	public static void Drag (GameObject go, Vector3 to) {
		Press(go.transform.position);
		Move(to);
		Release();
	}

	/// <summary>
	/// A finger's swipe on go: pressed on it, moved by (x, y) world units and released.
	/// </summary>
	public static void Swipe (GameObject go, float x, float y) {
		Drag(go, go.transform.position + new Vector3(x, y));
	}

	public static void Drag (Vector3 from, Vector3 to) {
		Press(from);
		Move(to);
		Release();
	}

	public static void Key (KeyCode key) {
		Input.SetKey(key, true);
		Host.Step();
		Input.SetKey(key, false);
		Host.Step();
	}
}
