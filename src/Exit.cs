using UnityEngine;

/// <summary>
/// The level's door, on the object named "Exit". open() opens it once and runs its events; a tap on
/// the open door, while touchable, leaves for nextScene.
/// </summary>
public class Exit : EventListener {
	public string nextScene;
	public Sprite openSprite;

	public bool isOpen { get; private set; }

	private bool isTouchable = true;

	public void open () {
		if (isOpen) {
			return;
		}
		isOpen = true;
		if (openSprite != null) {
			GetComponent<SpriteRenderer> ().sprite = openSprite;
		}
		AudioSource audio = GetComponent<AudioSource> ();
		if (audio) {
			audio.Play ();
		}
		executeEvents ();
	}

	public void openDelayed (float time) {
		Invoke ("open", time);
	}

	public void openDelayed_05 () {
		openDelayed (0.5f);
	}

	public void openDelayed_1 () {
		openDelayed (1f);
	}

	public void openDelayed_2 () {
		openDelayed (2f);
	}

	public void touchableEnable () {
		isTouchable = true;
	}

	public void touchableDisable () {
		isTouchable = false;
	}

	void OnTouchUp () {
		if (isOpen && isTouchable) {
			ScenesManager.Instance.changeScene (nextScene);
		}
	}
}
