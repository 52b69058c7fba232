using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Starts the current level again.
/// </summary>
public class RestartLevel : MonoBehaviour {

	public void restartLevel () {
		ScenesManager.Instance.changeScene (SceneManager.GetActiveScene ().name);
	}
}
