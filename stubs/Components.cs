// Stand-in for the Unity engine: components that only hold state (no rendering, no sound).
using System.Collections.Generic;

namespace UnityEngine {
	public class Sprite : Object { }

	public class Renderer : Component {
		public bool enabled = true;
		public int sortingOrder;

		/// <summary>
		/// A sprite is one world unit square before scaling.
		/// </summary>
		public Bounds bounds { get { return new Bounds(transform.position, transform.lossyScale); } }
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class LineRenderer : Renderer {
		List<Vector3> positions = new List<Vector3> { Vector3.zero, Vector3.zero };
		public Color startColor = Color.white;
		public Color endColor = Color.white;

		public int positionCount {
			get { return positions.Count; }
			set {
				while (positions.Count < value) {
					positions.Add(Vector3.zero);
				}
				positions.RemoveRange(value, positions.Count - value);
			}
		}

		public void SetPosition (int index, Vector3 position) { positions[index] = position; }
		public Vector3 GetPosition (int index) { return positions[index]; }
	}

	/// <summary>
	/// Plays nothing: a clip lasts until the next frame, or until Stop when it loops.
	/// </summary>
	public class AudioSource : Behaviour {
		public bool loop;
		public float volume = 1;
		bool playing;
		long playedFrame = -1;

		public bool isPlaying { get { return playing && (loop || playedFrame == Host.frame); } }

		public void Play () {
			playing = true;
			playedFrame = Host.frame;
		}

		public void Stop () { playing = false; }
	}

	public class Animator : Behaviour {
		public float speed = 1;
		public float recorderStartTime;
		public List<string> triggers = new List<string>();

		public void SetTrigger (string name) { triggers.Add(name); }
	}
}

namespace UnityEngine.UI {
	public class Text : MonoBehaviour {
		public string text;
	}
}

namespace UnityEngine.SceneManagement {
	public struct Scene {
		public string name;
	}

	/// <summary>
	/// Loading a scene ends the current scene's objects and makes the named scene the active one;
	/// the host's part builds what the scene holds.
	/// </summary>
	public static class SceneManager {
		internal static string active = "";

		public static Scene GetActiveScene () { return new Scene { name = active }; }

		public static void LoadScene (string name) {
			foreach (GameObject go in GameObject.all) {
				Object.Destroy(go);
			}
			active = name;
		}

		public static void SetActiveScene (Scene scene) { active = scene.name; }
	}
}
