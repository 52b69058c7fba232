using UnityEngine;

/// <summary>
/// Runs its events on a tap while isTouch is on, and whenever an inventory item is used on it.
/// </summary>
public class TouchListener : EventListener {
	public bool isTouch = true;

	void OnTouchUp () {
		if (isTouch) {
			executeEvents ();
		}
	}

	void OnItemTouch (GameObject item) {
		executeEvents ();
	}
}
