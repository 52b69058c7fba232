/*
 * Holds NGUI EventDelegates that executeEvents fires together, emptying the list afterwards when
 * clearAfterExecuting is set.
 */
using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// Листенер делегатов EventDelegate
/// </summary>
public class EventListener : MonoBehaviour {
	[HideInInspector]
	public bool clearAfterExecuting = false;
	[HideInInspector]
	public List<EventDelegate> events = new List<EventDelegate>();


	protected void executeEvents() {
		EventDelegate.Execute(events);
		if (clearAfterExecuting) {
			events.Clear();
		}
	}
}
