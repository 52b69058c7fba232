/*
 * Lets an image be dragged onto another image to swap places. On release over an image, both tween
 * to each other's spot and startPos is exchanged; otherwise the image returns to startPos.
 * isTruePos tracks overlap with any collider whose name contains this image's first two
 * characters. 0.35 s after release the screen collider is hidden and the controller checks for the
 * end.
 */
using System;
using UnityEngine;

public class Level067Image : MonoBehaviour {
	
	public bool isTruePos;
	public bool isCollised;
	private Vector3 startPos;
	private GameObject collisedObj;
	private Level067Controller controller;

	void Start () {
		startPos = this.transform.position;
		controller = FindObjectOfType<Level067Controller> ();
	}

	void OnTouchDown(Vector2 pos) {
		controller.clickAudio.Play ();
		// The screen collider is on while an image is held and off again after the drop settles.
		controller.screenCollider.SetActive (true);
		this.gameObject.GetComponent<SpriteRenderer> ().sortingOrder = 1;
	}

	void OnTouchUp() {
		if (isCollised) {
			TweenPosition.Begin (this.gameObject, 0.3f, collisedObj.transform.position);
			TweenPosition.Begin (collisedObj, 0.3f, startPos);
			// The partner gets this image's old start now; this image takes its new start from its
			// final position once the 0.3 s tween ends.
			collisedObj.GetComponent<Level067Image>().startPos = startPos;
			Invoke ("setStartPos", 0.35f);
		}
		else {
			TweenPosition.Begin (this.gameObject, 0.3f, startPos);
		}
		Invoke ("disableScreenCollider", 0.35f);
	}

	private void disableScreenCollider() {
		this.gameObject.GetComponent<SpriteRenderer>().sortingOrder = 0;
		controller.screenCollider.SetActive (false);
		controller.checkFinish ();
	}

	public void setStartPos() {
		startPos = this.transform.position;
	}

	void OnTriggerEnter2D(Collider2D col) {
		// This object's name needs at least two characters, or Substring throws.
		if (col.gameObject.name.Contains(this.gameObject.name.Substring(0, 2))) {
			isTruePos = true;
		}

		if (col.gameObject.name.Contains ("img")) {
			isCollised = true;
			collisedObj = col.gameObject;
		}
	}

	void OnTriggerExit2D(Collider2D col) {
		if (col.gameObject.name.Contains(this.gameObject.name.Substring(0, 2))) {
			isTruePos = false;
		}

		// Only leaving the stored partner clears isCollised, so passing over some other image does
		// not cancel the swap.
		if (col.gameObject.name.Contains ("img") && col.gameObject.name == collisedObj.name) {
			isCollised = false;
		}
	}

	void Update () {
		
	}
}
