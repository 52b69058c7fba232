using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Runs its events on a tap while isTouch is on, and when item, the inventory item it takes, is
/// used on it; eventsDown run on the press, for the levels' touch-down handlers.
/// </summary>
public class TouchListener : EventListener {
	public bool isTouch = true;
	public GameObject item;
	[HideInInspector]
	public List<EventDelegate> eventsDown = new List<EventDelegate>();

	void OnTouchDown () {
		if (isTouch) {
			EventDelegate.Execute (eventsDown);
		}
	}

	void OnTouchUp () {
		if (isTouch) {
			executeEvents ();
		}
	}

	void OnItemTouch (GameObject used) {
		if (used == item) {
			executeEvents ();
		}
	}
}
