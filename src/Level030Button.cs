/*
 * Raises isCollised while this trigger overlaps anything whose name contains "Button" or
 * "Collider", and clears it on exit; Level030Contoller reads it to refuse a blocked swipe.
 */
using UnityEngine;

public class Level030Button : MonoBehaviour {


	public bool isCollised;
	// Use this for initialization
	void Start () {

	}


	void OnTriggerEnter2D (Collider2D col) {
		if (col.gameObject.name.Contains ("Button")
			|| col.gameObject.name.Contains ("Collider")) {
			isCollised = true;
		}
	}

	void OnTriggerExit2D (Collider2D col) {
		if (col.gameObject.name.Contains ("Button") 
			|| col.gameObject.name.Contains ("Collider")) {
			isCollised = false;
		}
	}
}
