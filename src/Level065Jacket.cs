/*
 * Controls a draggable jacket that reacts to an object named "key". While the key overlaps it, the
 * key cannot be picked up by click; releasing then sends the jacket back to its start with
 * horizontal drag locked. Released without the key, it falls to y -1.8, turns 90 degrees, loses
 * its collider and plays its sound as it lands. Moving it 0.1 or more vertically from the start
 * unlocks both drag axes.
 */
using UnityEngine;

public class Level065Jacket : MonoBehaviour {
	
	private Vector3 startPos;
	private bool isCollisedWithKey;
	public GameObject doorlock;
	public AudioSource clickAudio;

	void Start () {
		startPos = this.transform.position;
	}

	void OnTouchDown(Vector2 pos) {
		clickAudio.Play ();
	}

	void OnTouchUp() {
		if (isCollisedWithKey) {
			TweenPosition.Begin (this.gameObject, 0.1f, startPos);
			this.gameObject.GetComponent <DragListener> ().lockX = true;
		}
		else {
			TweenPosition.Begin (this.gameObject, 0.3f, 
			                     new Vector3(this.transform.position.x, -1.8f, this.transform.position.z));
			TweenRotation.Begin (this.gameObject, 0.3f, Quaternion.Euler(new Vector3(0, 0, 90)));
			this.gameObject.GetComponent<BoxCollider2D>().enabled = false;
			// 0.28 s plays the landing sound just before the 0.3 s fall tween ends.
			Invoke ("playAudio", 0.28f);
		}
	}

	private void playAudio() {
		this.gameObject.GetComponent<AudioSource> ().Play ();
	}

	void OnTriggerEnter2D(Collider2D col) {
		if (col.gameObject.name == "key") {
			isCollisedWithKey = true;
			col.gameObject.GetComponent<Entity> ().clickToPickUpTurnOff ();
		}
	}

	void OnTriggerExit2D(Collider2D col) {
		if (col.gameObject.name == "key") {
			isCollisedWithKey = false;
			col.gameObject.GetComponent<Entity> ().clickToPickUpTurnOn ();
		}
	}

	void OnTouchDrag(Vector2 pos) {
		// Example: start y 0 and current y -0.12 gives 0.12 ≥ 0.1, so both locks are released.
		if (Mathf.Abs(this.transform.position.y - startPos.y) >= 0.1f) {
			this.gameObject.GetComponent<DragListener>().lockY = false;
			this.gameObject.GetComponent<DragListener>().lockX = false;
		}
	}

	public void openDoor() {
		// Hides the lock, plays the sound on the object named "Items" and opens the exit.
		doorlock.SetActive (false);
		GameObject.Find ("Items").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("Exit").GetComponent<Exit> ().openDelayed_1 ();
	}

	void Update () {
		
	}
}
