using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Runs the events of a swipe's main direction when the finger that pressed it is released more
/// than swipeDistance screen pixels away; a shorter press and release runs none.
/// </summary>
public class SwipeListener : MonoBehaviour {
	[HideInInspector]
	public List<EventDelegate> eventsLeft = new List<EventDelegate>();
	[HideInInspector]
	public List<EventDelegate> eventsRight = new List<EventDelegate>();
	[HideInInspector]
	public List<EventDelegate> eventsTop = new List<EventDelegate>();
	[HideInInspector]
	public List<EventDelegate> eventsBottom = new List<EventDelegate>();

	private const float swipeDistance = 50;
	private Vector2 downPos;

	void OnTouchDown (Vector2 pos) {
		downPos = pos;
	}

	void OnTouchUp (Vector2 pos) {
		Vector2 delta = pos - downPos;
		if (delta.magnitude <= swipeDistance) {
			return;
		}
		if (Mathf.Abs (delta.x) > Mathf.Abs (delta.y)) {
			EventDelegate.Execute (delta.x < 0 ? eventsLeft : eventsRight);
		} else {
			EventDelegate.Execute (delta.y > 0 ? eventsTop : eventsBottom);
		}
	}
}
