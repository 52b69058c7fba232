using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Runs its events on a tap while isTouch is on, and whenever an inventory item is used on it;
/// eventsDown run on the press, for the levels' touch-down handlers.
/// </summary>
public class TouchListener : EventListener {
	public bool isTouch = true;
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

	void OnItemTouch (GameObject item) {
		executeEvents ();
	}
}
