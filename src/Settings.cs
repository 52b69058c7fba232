using UnityEngine;

/// <summary>
/// The settings button: a click opens the level menu, the next one closes it.
/// </summary>
public class Settings : MonoBehaviour {
	public GameObject menu;

	public void OnClick () {
		menu.SetActive (!menu.activeSelf);
	}
}
