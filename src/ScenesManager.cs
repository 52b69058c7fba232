using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Loads scenes by name.
/// </summary>
public class ScenesManager : MonoBehaviour {
	public static ScenesManager Instance;

	void Awake () {
		Instance = this;
	}

	public void changeScene (string name) {
		SceneManager.LoadScene (name);
	}
}
