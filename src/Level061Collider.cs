/*
 * Adds to arrPlates each entering object whose name contains "Plate" and that is not this object's
 * parent, plus any object whose name contains "Button".
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Level061Collider : MonoBehaviour {
	
	public List<GameObject> arrPlates = new List<GameObject>();

	void Start () {
		
	}

	void OnTriggerEnter2D(Collider2D col) {
		// && binds tighter than ||, so "Button" objects are added even when they are the parent.
		if (col.gameObject.name.Contains ("Plate") && col.gameObject != this.gameObject.transform.parent.gameObject
		    || col.gameObject.name.Contains ("Button")){
			arrPlates.Add (col.gameObject);
		}
	}

	void Update () {
		
	}
}
