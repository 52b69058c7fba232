/*
 * Builds the level 089 scene by hand and then plays it with simulated pointer input. Each touch,
 * drag and item event is wired to the level controller by method name. The clock runs only through
 * Host.Step and Host.Advance, and the program prints what each move changed. Tap and Drag turn
 * world points into Input.mousePosition through Camera.main, so the camera must exist before any
 * input. Main returns 0 only when tapping the open door leaves Level090 as the active scene, and 1
 * otherwise.
 */
using System;
using UnityEngine;

/// <summary>
/// The host's part for level 089 (lamp, light and key): builds the scene's objects from the game's
/// classes, plays it with the pointer through ExtraManager and the engine's clock, and prints each step.
/// </summary>
public static class Program {
	/// <summary>
	/// Every object is placed on the z = 0 plane, in front of the camera that Main puts at z = -10.
	/// </summary>
	static GameObject Make (string name, float x, float y) {
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3(x, y, 0);
		return go;
	}

	/// <summary>
	/// A tap takes two frames: one step with the button held at the point, then one step after
	/// release, so listeners see both the press and the release.
	/// </summary>
	static void Tap (Vector3 at) {
		Input.mousePosition = Camera.main.WorldToScreenPoint(at);
		Input.SetMouseButton(true);
		Host.Step();
		Input.SetMouseButton(false);
		Host.Step();
	}

	/// <summary>
	/// Presses at from and then takes ten more steps along the straight line. At i = 5 the pointer
	/// is at the midpoint, and at i = 10 it is exactly on to, where the button is released.
	/// </summary>
	static void Drag (Vector3 from, Vector3 to) {
		Input.mousePosition = Camera.main.WorldToScreenPoint(from);
		Input.SetMouseButton(true);
		Host.Step();
		for (int i = 1; i <= 10; i++) {
			Input.mousePosition = Camera.main.WorldToScreenPoint(Vector3.Lerp(from, to, i / 10f));
			Host.Step();
		}
		Input.SetMouseButton(false);
		Host.Step();
	}

	public static int Main () {
		Level089Controller level = null;
		GameObject light = null, key = null, lampTop = null, doorlock = null;
		Exit exit = null;
		// While Host.loading is set, the stub's Wake returns early, so every field below is
		// assigned before any behaviour gets Awake.
		Host.Load(() => {
			Make("Main Camera", 0, 0).AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);
			Make("ExtraManager", 0, 0).AddComponent<ExtraManager>();
			Make("ScenesManager", 0, 0).AddComponent<ScenesManager>();
			Inventory inventory = Make("Inventory", 0, -4).AddComponent<Inventory>();
			inventory.getEntity = new[] { Make("Slot", -2, -4).AddComponent<InventorySlot>() };
			// The stub's parent setter keeps the world pose, so the slot stays at (-2, -4) under
			// the inventory.
			inventory.getEntity[0].transform.parent = inventory.transform;
			exit = Make("Exit", 0, 3).AddComponent<Exit>();
			exit.gameObject.AddComponent<BoxCollider2D>();
			exit.nextScene = "Level090";
			GameObject items = Make("Items", 0, 0);
			level = items.AddComponent<Level089Controller>();
			// Items gets two AudioSources, and only the second is clickAudio;
			// GetComponent<AudioSource>() on Items returns the first.
			items.AddComponent<AudioSource>();
			level.clickAudio = items.AddComponent<AudioSource>();
			light = level.light1 = Make("Light", 2, 2);
			light.SetActive(false);
			doorlock = level.doorlock = Make("Doorlock", 0, 2);
			doorlock.AddComponent<BoxCollider2D>();
			doorlock.AddComponent<TouchListener>().isTouch = false;
			doorlock.GetComponent<TouchListener>().events.Add(new EventDelegate(level, "openDoor"));
			level.lampCollider = Make("lampCollider", 2, 0);
			level.lampCollider.AddComponent<BoxCollider2D>();
			key = level.key = Make("Key", 2, 0);
			// The key and the lamp top share the spot (2, 0), and the lamp top's sortingOrder 2
			// draws it above the key's 1.
			key.AddComponent<SpriteRenderer>().sortingOrder = 1;
			key.AddComponent<BoxCollider2D>().size = new Vector2(0.5f, 0.5f);
			key.AddComponent<Entity>().events.Add(new EventDelegate(level, "clickToKey"));
			key.SetActive(false);
			doorlock.GetComponent<TouchListener>().item = key;
			lampTop = level.lampTop = Make("LampTop", 2, 0);
			lampTop.AddComponent<SpriteRenderer>().sortingOrder = 2;
			// The lamp top starts with its collider off and a kinematic body. Its key and light1
			// are the same objects the level holds.
			lampTop.AddComponent<BoxCollider2D>().enabled = false;
			lampTop.AddComponent<Rigidbody2D>().isKinematic = true;
			lampTop.AddComponent<DragListener>();
			Level089LampTop lamp = lampTop.AddComponent<Level089LampTop>();
			lamp.key = key;
			lamp.light1 = light;
			GameObject button = Make("Switch", -2, 0);
			button.AddComponent<BoxCollider2D>();
			button.AddComponent<TouchListener>().events.Add(new EventDelegate(level, "onOffLight"));
		});
		// Runs the clock for a tenth of a second before the first input.
		Host.Advance(0.1f);
		Console.WriteLine("Level 089: a dark room, a lamp on the table, a locked door.");

		Tap(new Vector3(-2, 0, 0));
		Host.Advance(0.3f);
		Console.WriteLine("Tap the switch: light on = " + light.activeSelf + ", key shown = " + key.activeSelf);

		// Drags the lamp from its own position to (2, 2.5), half a unit above the light.
		Drag(lampTop.transform.position, new Vector3(2, 2.5f, 0));
		Console.WriteLine("Drag the lamp away: the lamp stands at " + lampTop.transform.position + ", the key is tappable = " + key.GetComponent<BoxCollider2D>().enabled);

		Tap(key.transform.position);
		Host.Advance(0.2f);
		Console.WriteLine("Tap the key: it is in the inventory slot = " + (FindSlotItem() == key));

		// Drags the key from wherever the slot holds it onto the lock at (0, 2), whose
		// TouchListener has the key as its item.
		Drag(key.transform.position, doorlock.transform.position);
		Console.WriteLine("Drag the key onto the lock: the lock is gone = " + !doorlock.activeSelf);

		Host.Advance(1.1f);
		Console.WriteLine("One second later the door is open = " + exit.isOpen);

		Tap(exit.transform.position);
		// One more step after the tap, before the active scene name is read.
		Host.Step();
		string next = UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;
		Console.WriteLine("Tap the open door: the next scene is " + next);
		return next == "Level090" ? 0 : 1;
	}

	/// <summary>
	/// Returns null when the first slot of the first active Inventory holds nothing.
	/// </summary>
	static GameObject FindSlotItem () {
		Entity item = UnityEngine.Object.FindObjectOfType<Inventory>().getEntity[0].get();
		return item == null ? null : item.gameObject;
	}
}
