/*
 * Lets the towel be dragged to wipe a puddle. While it is held it draws in front, and on release
 * it tweens back to where it started. Each entry into "Puddle" halves the water's scale; once that
 * half is under 0.2, the towel stops colliding and a second later the water is hidden and the door
 * opens.
 */
using UnityEngine;

public class Level064Towel : MonoBehaviour {
	
	public GameObject water;
	private Vector3 startPos;

	void Start () {
		startPos = this.transform.position;
	}

	void OnTouchDown(Vector2 pos) {
		this.gameObject.GetComponent<SpriteRenderer> ().sortingOrder = 1;
		// A zero-length tween to the current spot replaces any return tween still running, so the
		// towel stays where it was grabbed.
		TweenPosition.Begin (this.gameObject, 0, this.gameObject.transform.position);
	}
	
	void OnTouchUp() {
		TweenPosition.Begin (this.gameObject, 0.4f, startPos);
		this.gameObject.GetComponent<SpriteRenderer> ().sortingOrder = 0;
	}

	void OnTriggerEnter2D(Collider2D col) {
		if (col.gameObject.name == "Puddle") {
			TweenScale.Begin (water, 0.3f, new Vector3 (water.transform.lossyScale.x/2,
			                                            water.transform.lossyScale.y/2,
			                                            water.transform.lossyScale.z));
			// Example: x scale 0.6 halves to 0.3, not below 0.2; the next wipe targets 0.15 and
			// ends the level.
			if (water.transform.lossyScale.x/2 < 0.2f) {
				Invoke("hideWater", 1f);
				this.gameObject.GetComponent<BoxCollider2D>().enabled = false;
			}
			
			if (!this.gameObject.GetComponent<AudioSource>().isPlaying) {
				this.gameObject.GetComponent<AudioSource>().Play();
			}
		}
	}

	void hideWater() {
		water.SetActive (false);
		// Reaches the controller through the object named "Items".
		GameObject.Find ("Items").GetComponent<Level064Controller> ().openDoor ();
	}

	void Update () {
		
	}
}
