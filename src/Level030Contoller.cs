/*
 * Drives a sliding-block puzzle. A swipe sets one direction flag and pushes the block's collider
 * half a unit that way, then 0.1 s later move reads Level030Button.isCollised. If the way is free,
 * the block tweens one 0.96 step and all block colliders go off; either way the offset and flags
 * reset. Then 0.25 s later checkFinish re-enables the colliders or, once isFinish is set, runs the
 * slide-out and door chain.
 */
using UnityEngine;

public class Level030Contoller : MonoBehaviour {

	public GameObject[] arrBlocks;
	public GameObject mainBlock;
	private GameObject moveObj;
	private bool isSwipeTop;
	private bool isSwipeBottom;
	private bool isSwipeRight;
	private bool isSwipeLeft;
	public AudioSource magicAudio;
	public AudioSource swipeAudio;
	public bool isFinish;

	/// <summary>
	/// One grid step; e.g. a right swipe from x = 1.0 tweens to x = 1.96.
	/// </summary>
	private float distance = 0.96f;
	private Vector3 newPosition = Vector3.zero;


	// Use this for initialization
	void Start () {


	}	

	public void swipeTop (GameObject go) {
		// While a move is pending, further swipes are dropped, so at most one direction flag is
		// set at a time.
		if (IsInvoking ("move")) {
			return;
		}
		isSwipeTop = true;
		enableCollider (go);
	}

	public void swipeBottom (GameObject go) {
		if (IsInvoking ("move")) {
			return;
		}
		isSwipeBottom = true;
		enableCollider (go);
	}

	public void swipeLeft (GameObject go) {
		if (IsInvoking ("move")) {
			return;
		}
		isSwipeLeft = true;
		enableCollider (go);
	}

	public void swipeRight (GameObject go) {
		if (IsInvoking ("move")) {
			return;
		}
		isSwipeRight = true;
		enableCollider(go);
	}

	void enableCollider (GameObject go) {
		// The quaternion z part is 0 for an unturned block. Otherwise the offsets assume a 90°
		// counter-clockwise turn, where local +x points up, so a top swipe shifts the collider
		// along +x.
		if (go.transform.rotation.z == 0) {
			if (isSwipeTop) {
				go.GetComponent<BoxCollider2D> ().offset = new Vector2 (0, 0.5f);
			} else if (isSwipeBottom) {
				go.GetComponent<BoxCollider2D> ().offset = new Vector2 (0, -0.5f);
			} else if (isSwipeRight) {
				go.GetComponent<BoxCollider2D> ().offset = new Vector2 (0.5f, 0);
			} else if (isSwipeLeft) {
				go.GetComponent<BoxCollider2D> ().offset = new Vector2 (-0.5f, 0);
			} 
		} else {
			if (isSwipeTop) {
				go.GetComponent<BoxCollider2D> ().offset = new Vector2 (0.5f, 0);
			} else if (isSwipeBottom) {
				go.GetComponent<BoxCollider2D> ().offset = new Vector2 (-0.5f, 0);
			} else if (isSwipeRight) {
				go.GetComponent<BoxCollider2D> ().offset = new Vector2 (0, -0.5f);
			} else if (isSwipeLeft) {
				go.GetComponent<BoxCollider2D> ().offset = new Vector2 (0, 0.5f);
			} 
		}
		
		moveObj = go;
		// The delay gives the shifted trigger time to report an overlap before move checks it.
		Invoke ("move", 0.1f);
	}



	void move () {
		if (!moveObj.GetComponent<Level030Button> ().isCollised) {
			if (isSwipeTop) {
				TweenPosition.Begin(moveObj, 0.2f, new Vector3 (moveObj.transform.position.x, moveObj.transform.position.y + distance, moveObj.transform.position.z));
			}
			if (isSwipeBottom) {
				TweenPosition.Begin(moveObj, 0.2f, new Vector3 (moveObj.transform.position.x, moveObj.transform.position.y - distance, moveObj.transform.position.z));
			}
			if (isSwipeLeft) {
				TweenPosition.Begin(moveObj, 0.2f, new Vector3 (moveObj.transform.position.x - distance, moveObj.transform.position.y, moveObj.transform.position.z));
			}
			if (isSwipeRight) {
				TweenPosition.Begin(moveObj, 0.2f, new Vector3 (moveObj.transform.position.x + distance, moveObj.transform.position.y, moveObj.transform.position.z));
			}
			swipeAudio.Play();
			// Colliders stay off during the 0.2 s tween, so no block raises trigger events while
			// this one moves.
			disableBlocks();
		}
		moveObj.GetComponent<BoxCollider2D> ().offset = Vector2.zero;
		isSwipeTop = false;
		isSwipeBottom = false;
		isSwipeRight = false;
		isSwipeLeft = false;
		// 0.25 s outlasts the 0.2 s tween, so the colliders return after the block has arrived.
		Invoke ("checkFinish", 0.25f);
	}

	void disableBlocks () {
		for (int i = 0; i < arrBlocks.Length; i++) {
			arrBlocks[i].GetComponent<BoxCollider2D>().enabled = false;
		}
	}

	void enableBlocks () {
		for (int i = 0; i < arrBlocks.Length; i++) {
			arrBlocks[i].GetComponent<BoxCollider2D>().enabled = true;
		}
	}

	/// <summary>
	/// Also called by Level033FinishChecker right after it sets isFinish.
	/// </summary>
	public void checkFinish () {
		if (isFinish) {
			disableBlocks();
			Invoke ("hideMainBlock", 0.5f);
		} else {
			enableBlocks();
		}
	}

	void hideMainBlock () {
		TweenPosition.Begin (mainBlock, 0.5f, new Vector3 (0f, -4f, mainBlock.transform.position.z));
		magicAudio.Play ();
		Invoke ("hideMinigame", 1f);
	}

	void hideMinigame () {
		TweenPosition.Begin(gameObject, 0.5f, new Vector3(6f, 0f, 0f));
		Invoke ("openDoor", 1f);
	}

	public void openDoor () {
		gameObject.GetComponent<AudioSource>().Play();
		GameObject.Find("Exit").GetComponent<Exit>().openDelayed_1();
	}

	// Update is called once per frame
	void Update () {

	}
}
