/*
 * Handles one draggable piece: touching it selects it, clears the others through the controller
 * and hands it to the arrow. Releasing it unrotated over a matching slot snaps it in; otherwise it
 * slides back to where it started. While it is selected, Update keeps the arrow below or above it
 * using the same -1.1 limit as Level029Arrows.
 */
using UnityEngine;

public class Level029Piece : MonoBehaviour {




	private Vector3 startPos;
	private bool isCollision;

	public bool isTouchDown;
	public bool isPieceToPos;
	private GameObject collisedObj;

	private Level029Controller controller;

	// Use this for initialization
	void Start () {
		startPos = gameObject.transform.localPosition;
		controller = FindObjectOfType<Level029Controller> ();
	}

	void OnTouchDown (Vector2 pos) {
		controller.clickAudio.Play ();
		// A zero-length tween to the current spot pins the piece, so an unfinished 0.3 s return
		// tween does not keep pulling it.
		TweenPosition.Begin (gameObject, 0f, transform.localPosition);
		gameObject.GetComponent<SpriteRenderer> ().sortingOrder = 1;
		controller.disablePieces (gameObject);
		controller.arrow.GetComponent<Level029Arrows> ().setParent (gameObject);
		isTouchDown = true;
	}

	void OnTouchUp () {
		// The quaternion's z part is 0 only with no turn about z (0° or 360°), so a rotated piece
		// never snaps in.
		if (isCollision && gameObject.transform.rotation.z == 0) {
			collisedObj.GetComponent<SpriteRenderer> ().enabled = true;
			gameObject.SetActive (false);
			isTouchDown = false;
			isPieceToPos = true;
			controller.arrow.transform.position = new Vector3 (-5f, -5f, controller.arrow.transform.position.z);
			controller.clickAudio.Play ();
			controller.checkFinish ();
		} else {
			TweenPosition.Begin (gameObject, 0.3f, startPos);
			gameObject.GetComponent<SpriteRenderer> ().sortingOrder = 0;
		}
	}

	void OnTriggerEnter2D (Collider2D col) {
		// A slot matches when its name contains this piece's name.
		if (col.gameObject.name.Contains (gameObject.name)) {
			isCollision = true;
			collisedObj = col.gameObject;
		}
	}

	void OnTriggerExit2D (Collider2D col) {
		if (col.gameObject.name.Contains (gameObject.name)) {
			isCollision = false;
		}
	}

	// Update is called once per frame
	void Update () {
		if (isTouchDown) {
			if (transform.position.y - gameObject.GetComponent<SpriteRenderer>().bounds.size.y/2 - 0.2f < -1.1f) {
				controller.arrow.transform.position = new Vector3(transform.position.x, transform.position.y + gameObject.GetComponent<SpriteRenderer>().bounds.size.y/2 + 0.2f, controller.arrow.transform.position.z);
			} else {
				controller.arrow.transform.position = new Vector3(transform.position.x, transform.position.y - gameObject.GetComponent<SpriteRenderer>().bounds.size.y/2 - 0.2f, controller.arrow.transform.position.z);
			}
		}
	}
}
