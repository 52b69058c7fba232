/*
 * Makes clothing items draggable. Dirty items released in the "urnLeft" trigger and clean items
 * released in the "Urn" trigger shrink into an urn. Their collider is then disabled and
 * controller.closingToUrna is called. Any other release tweens the item back to its start.
 */
using UnityEngine;

public class Level005Clothings : MonoBehaviour {

	public GameObject leftUrna;
	public GameObject rightUrna;

	private Vector3 startPos;
	private Level005Controller  controller;

	public bool isCollisionWithRightUrn;
	public bool isCollisionWithLeftUrn;

	// Use this for initialization
	void Start () {
		startPos = transform.position;
		controller = FindObjectOfType<Level005Controller> ();
	}

	void OnTouchDown (Vector2 pos) {
		controller.clickAudio.Play ();
		// A zero-length tween stops any return tween still running.
		TweenPosition.Begin (gameObject, 0f, transform.position);
		gameObject.GetComponent<SpriteRenderer> ().sortingOrder = 1;	
	}

	void OnTouchUp() {
		gameObject.GetComponent<SpriteRenderer> ().sortingOrder = 0;
		// The left flag is checked first, so an item with both flags set goes to leftUrna.
		if (isCollisionWithLeftUrn) {
			TweenPosition.Begin (gameObject, 0.3f, new Vector3 (leftUrna.transform.position.x, leftUrna.transform.position.y + 0.3f, transform.position.z));
			TweenScale.Begin (gameObject, 0.3f, new Vector3 (0, 0, 0));
			// With its collider disabled, the item can neither be dragged again nor trigger again,
			// so it is counted once.
			gameObject.GetComponent<BoxCollider2D> ().enabled = false;
			controller.closingToUrna ();
			controller.swipeAudio.Play ();
		} else if (isCollisionWithRightUrn) {
			TweenPosition.Begin (gameObject, 0.3f, new Vector3 (rightUrna.transform.position.x, rightUrna.transform.position.y + 0.3f, transform.position.z));
			TweenScale.Begin (gameObject, 0.3f, new Vector3 (0, 0, 0));
			gameObject.GetComponent<BoxCollider2D> ().enabled = false;
			controller.closingToUrna ();
			controller.swipeAudio.Play ();
		} else {
			TweenPosition.Begin (gameObject, 0.5f, startPos);
		}
	}

	void OnTriggerEnter2D(Collider2D col) {
		if (col.gameObject.name == "urnLeft") {
			if (gameObject.name.Contains ("dirt")) {
				print (gameObject.name);

				// Clothing_dirt5 and Clothing_dirt6 are accepted only after controller.isLighting
				// turns true. Before that, the empty branch leaves the flag unset and they return
				// home.
				if ((gameObject.name == "Clothing_dirt5" && controller.isLighting) || (gameObject.name == "Clothing_dirt6" && controller.isLighting)) {
					isCollisionWithRightUrn = true;
				} else if (gameObject.name == "Clothing_dirt5" || gameObject.name == "Clothing_dirt6")  {
					
				} else {
					isCollisionWithRightUrn = true;
				}
			}
		}

		if (col.gameObject.name == "Urn") {
			// Items whose names contain "dirt" never set the left flag.
			if (!gameObject.name.Contains ("dirt")) {
				isCollisionWithLeftUrn = true;
			}
		}
	}

	void OnTriggerExit2D(Collider2D col) {
		if (col.gameObject.name == "urnLeft") {
			if (gameObject.name.Contains ("dirt")) {
				isCollisionWithRightUrn = false;
			}
		}

		if (col.gameObject.name == "Urn") {
			// This clears for any item name, unlike the "urnLeft" exit above.
			isCollisionWithLeftUrn = false;
		}
	}

	// Update is called once per frame
	void Update () {

	}
}
