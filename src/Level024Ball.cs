/*
 * Tracks whether the ball overlaps the object named exactly "hole": true on trigger enter and
 * false on exit; the controller reads the flag after each shot.
 */
using UnityEngine;

public class Level024Ball : MonoBehaviour {
	public bool isCollised;
	void Start () {
		
	}
	void OnTriggerEnter2D(Collider2D col) {
		if (col.gameObject.name == "hole") {
			isCollised = true;
		}
	}
	void OnTriggerExit2D(Collider2D other) {
		if (other.gameObject.name == "hole") {
			isCollised = false;
		}
	}
	void Update () {
		
	}
}
