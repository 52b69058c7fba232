// Stand-in for the Unity engine: the frame loop on its own clock, time, input, the camera and the log.
// The host's part (a test or the example) builds the scene and drives it through Host and Input.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public static class Host {
		public const float step = 0.02f;

		internal class Pending {
			public MonoBehaviour target;
			public string method;
			public float time;
			public long order;
		}

		internal static List<Pending> invokes = new List<Pending>();
		internal static long invokeOrder;
		internal static List<Object> destroyQueue = new List<Object>();
		internal static bool loading;
		internal static long frame;

		/// <summary>
		/// Builds a scene: every object made in build wakes once all of them stand, as when a scene loads.
		/// </summary>
		public static void Load (Action build) {
			loading = true;
			try {
				build();
			} finally {
				loading = false;
			}
			foreach (GameObject go in GameObject.all.ToList()) {
				if (go.activeInHierarchy) {
					go.Wake();
				}
			}
		}

		/// <summary>
		/// Ends every object, pending call, contact and input: a fresh, empty world.
		/// </summary>
		public static void Reset () {
			Physics2D.contacts.Clear();
			foreach (GameObject go in GameObject.all.ToList()) {
				go.DestroyNow();
			}
			invokes.Clear();
			destroyQueue.Clear();
			Input.Clear();
			frame = 0;
			Time.time = 0;
			SceneManagement.SceneManager.active = "";
		}

		/// <summary>
		/// Advances the clock by the given time, in fixed steps (at least one).
		/// </summary>
		public static void Advance (float seconds) {
			int steps = Math.Max(1, (int)Math.Ceiling(seconds / step - 1e-4));
			for (int i = 0; i < steps; i++) {
				Step();
			}
		}

		/// <summary>
		/// One frame: Start, FixedUpdate, physics and contacts, Update, due invokes, then destroys.
		/// </summary>
		public static void Step () {
			frame++;
			Time.time = (float)(frame * (double)step);
			Input.NextFrame();
			Run("FixedUpdate");
			Physics2D.Simulate(step);
			Run("Update");
			while (true) {
				Pending due = invokes.Where(p => p.time <= Time.time + 1e-4f).OrderBy(p => p.time).ThenBy(p => p.order).FirstOrDefault();
				if (due == null) {
					break;
				}
				invokes.Remove(due);
				if (due.target) {
					due.target.Call(due.method, null, false);
				}
			}
			foreach (Object o in destroyQueue.ToList()) {
				o.DestroyNow();
			}
			destroyQueue.Clear();
		}

		/// <summary>
		/// Calls the message on each active, enabled behaviour, after its Start if it has not started.
		/// </summary>
		static void Run (string message) {
			List<MonoBehaviour> live = GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour b in live) {
				if (b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) {
					if (!b.started) {
						b.started = true;
						b.Call("Start", null, false);
					}
					b.Call(message, null, false);
				}
			}
		}
	}

	public static class Time {
		public static float deltaTime { get { return Host.step; } }
		public static float time { get; internal set; }
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine(message); }
		public static void LogError (object message) { Console.Error.WriteLine(message); }
	}

	public static class Application {
		/// <summary>
		/// This host is a desktop, not a phone.
		/// </summary>
		public static bool isMobilePlatform { get { return false; } }
	}

	public enum KeyCode { None, LeftArrow, RightArrow, UpArrow, DownArrow, Escape }

	/// <summary>
	/// Input polled by the scripts and set by the host's part: keys, pointer (mouse and first finger), tilt.
	/// </summary>
	public static class Input {
		static HashSet<KeyCode> held = new HashSet<KeyCode>(), heldBefore = new HashSet<KeyCode>(), now = new HashSet<KeyCode>();
		static bool mouse, mouseBefore, mouseNow;

		public static Vector3 mousePosition { get; set; }
		public static Vector3 acceleration { get; set; }
		public static bool multiTouchEnabled { get; set; }

		public static void SetKey (KeyCode key, bool down) {
			if (down) {
				held.Add(key);
			} else {
				held.Remove(key);
			}
		}

		public static void SetMouseButton (bool down) { mouse = down; }

		public static bool GetKey (KeyCode key) { return now.Contains(key); }
		public static bool GetKeyDown (KeyCode key) { return now.Contains(key) && !heldBefore.Contains(key); }
		public static bool GetMouseButton (int button) { return button == 0 && mouseNow; }
		public static bool GetMouseButtonDown (int button) { return button == 0 && mouseNow && !mouseBefore; }
		public static bool GetMouseButtonUp (int button) { return button == 0 && !mouseNow && mouseBefore; }

		internal static void NextFrame () {
			heldBefore = now;
			now = new HashSet<KeyCode>(held);
			mouseBefore = mouseNow;
			mouseNow = mouse;
		}

		internal static void Clear () {
			held.Clear();
			heldBefore.Clear();
			now.Clear();
			mouse = mouseBefore = mouseNow = false;
			mousePosition = Vector3.zero;
			acceleration = Vector3.zero;
		}
	}

	/// <summary>
	/// An orthographic camera: 100 screen pixels to a world unit, the screen's centre on the camera.
	/// </summary>
	public class Camera : Behaviour {
		public const float pixelsPerUnit = 100;
		public float aspect = 0.6f;
		public float pixelWidth = 600;
		public float pixelHeight = 1000;

		public static Camera main { get { return Object.FindObjectOfType<Camera>(); } }
		public static Camera[] allCameras { get { return GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Camera>()).ToArray(); } }
		public static int allCamerasCount { get { return allCameras.Length; } }

		public Vector3 ScreenToWorldPoint (Vector3 p) {
			Vector3 c = transform.position;
			return new Vector3((p.x - pixelWidth / 2) / pixelsPerUnit + c.x, (p.y - pixelHeight / 2) / pixelsPerUnit + c.y, p.z + c.z);
		}

		public Vector3 WorldToScreenPoint (Vector3 p) {
			Vector3 c = transform.position;
			return new Vector3((p.x - c.x) * pixelsPerUnit + pixelWidth / 2, (p.y - c.y) * pixelsPerUnit + pixelHeight / 2, p.z - c.z);
		}
	}
}
