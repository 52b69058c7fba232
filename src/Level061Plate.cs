/*
 * Handles one plate. A swipe shifts the child "collider" 0.3 to that side; 0.15 s later, move
 * either slides the plate 0.51 that way and then drops all plates, or gives up if the shifted
 * probe hit something. When the plate touches another Plate or Button whose name shares its first
 * seven characters, it removes both. It scales them to zero, marks them deleted, lets the rest
 * fall and asks the controller to check for the end.
 */
using System;
using UnityEngine;

public class Level061Plate : MonoBehaviour {

	public bool isDeleted;
	private GameObject collisedObj;
	private GameObject collider;
	private GameObject bottomCollider;
	public bool isCollised;
	public bool isSwipeLeft;
	public bool isSwipeRight;
	public bool isDragged;
	public bool isBottomCheck;
	private float touchDownPosX;
	private float touchDownUpX;
	private float touchDownPosY;
	private float touchDownUpY;
	private Level061Controller controller;

	void Start () {
		controller = FindObjectOfType<Level061Controller> ();
		collider = this.gameObject.transform.Find ("collider").gameObject;
	}

	void OnTouchDown(Vector2 pos) {
		touchDownPosX = pos.x;
		touchDownPosY = pos.y;
		// Clears a stale contact so it does not block the next swipe.
		isCollised = false;
	}

	public void swipeLeft() {
		controller.bigCollider.SetActive (true);
		// Shifting the probe ahead lets a neighbour on that side set isCollised during the 0.15 s
		// wait, before move reads it.
		collider.GetComponent<BoxCollider2D> ().offset = new Vector2(-0.3f, 0);
		isSwipeLeft = true;
		isSwipeRight = false;
		Invoke ("move", 0.15f);
	}

	public void swipeRight() {
		controller.bigCollider.SetActive (true);
		collider.GetComponent<BoxCollider2D> ().offset = new Vector2(0.3f, 0);
		isSwipeRight = true;
		isSwipeLeft = false;
		Invoke ("move", 0.15f);
	}

	private void move() {
		controller.swipeAudio.Play ();
		// The probe is re-centred before the result is used.
		collider.GetComponent<BoxCollider2D> ().offset = new Vector2(0, 0);
		if (!isCollised) {
			if (isSwipeLeft) {
				TweenPosition.Begin (this.gameObject, 0.1f, 
				                     new Vector3 (this.transform.position.x - 0.51f,
				             			this.transform.position.y, this.transform.position.z));
			}
			else {
					TweenPosition.Begin (this.gameObject, 0.1f, 
					                     new Vector3 (this.transform.position.x + 0.51f,
					             		this.transform.position.y, this.transform.position.z));
			}
			// 0.11 s starts the drop just after the 0.1 s slide has ended.
			Invoke ("enableBottom", 0.11f);
		}
		else {
			// A blocked swipe hides bigCollider at once, since no drop and no later
			// checkIdenticalPlates will do it.
			controller.bigCollider.SetActive(false);
		}
		// Swipe flags and the contact are reset whether or not the plate moved.
		isSwipeLeft = false;
		isSwipeRight = false;
		isCollised = false;
	}

	private void enableBottom() {
		controller.enableBottomColliders ();
	}

	private void moveBottom(GameObject obj) {
		if (this.gameObject != null) {
			// Stacks this plate 0.51 above obj's y, then enables the mini collider once the 0.2 s
			// tween ends.
			TweenPosition.Begin (this.gameObject, 0.2f, 
			                     new Vector3 (this.transform.position.x,
			             				obj.transform.position.y + 0.51f, this.transform.position.z));
			Invoke ("enableCollider", 0.2f);
		}
	}

	public void enableCollider() {
		// Plates without a child named "miniCollider" skip the match check.
		if (this.gameObject.transform.Find("miniCollider") != null) {
			this.gameObject.transform.Find("miniCollider").gameObject.SetActive(true);
			// The mini collider stays active for 0.15 s to catch matching neighbours, then
			// checkIdenticalPlates turns it and bigCollider off.
			Invoke ("checkIdenticalPlates", 0.15f); 
		}
	}

	private void checkIdenticalPlates() {
		this.gameObject.transform.Find("miniCollider").gameObject.SetActive(false);
		controller.bigCollider.SetActive (false);
	}

	private void checkFinish() {
		controller.checkFinish ();
	}

	private void deletePlates() {
		TweenScale.Begin (this.gameObject, 0.2f, Vector3.zero);
		isDeleted = true;
		// collisedObj is stored in OnTriggerEnter2D before this call is scheduled; both plates
		// lose their colliders and are marked deleted.
		collisedObj.GetComponent<BoxCollider2D>().enabled = false;
		this.gameObject.GetComponent<BoxCollider2D>().enabled = false;
		collisedObj.GetComponent<Level061Plate> ().isDeleted = true;
		TweenScale.Begin (collisedObj, 0.2f, Vector3.zero);
		// The finish check waits for the 0.2 s shrink; the remaining plates are dropped straight
		// away.
		Invoke ("checkFinish", 0.2f);
		controller.enableBottomColliders ();
		if (controller.audioDrop != null) {
			// Skips restarting the drop sound while it is still playing.
			if(!controller.audioDrop.isPlaying)
				controller.audioDrop.Play ();
		}
	}

	void OnTriggerEnter2D(Collider2D col) {
		if ((col.gameObject.name.Contains ("Plate") || col.gameObject.name.Contains ("Button"))) {
			isCollised = true;
			// Both names need at least seven characters, or Substring throws; only a matching pair
			// schedules deletion, but any contact sets isCollised.
			if (col.gameObject.name.Substring(0, 7) == this.gameObject.name.Substring(0, 7)) {
				collisedObj = col.gameObject;
				Invoke ("deletePlates", 0.2f);
			}
		}
	}

	void Update () {
		
	}
}
