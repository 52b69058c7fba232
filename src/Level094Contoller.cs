/*
 * Runs a sliding-block puzzle. A swipe pushes the block's trigger half a unit toward the swipe,
 * and 0.1 s later the block moves 0.68 units only if that probe touched nothing. The four swipe
 * flags carry the direction from the swipe methods through enableCollider to move, and they are
 * cleared after each attempt. Once the main block reaches the exit, keyToBottom drops the key,
 * then hideMainBlock slides the main block away and the panel leaves a second later.
 */
using UnityEngine;

public class Level094Contoller : MonoBehaviour {

	public GameObject[] arrBlocks;
	public GameObject mainBlock;
	public GameObject key;
	public GameObject doorlock;
	private GameObject moveObj;
	private bool isSwipeTop;
	private bool isSwipeBottom;
	private bool isSwipeRight;
	private bool isSwipeLeft;
	private float distance = 0.68f;
	private Vector3 newPosition = Vector3.zero;
	public AudioSource magicAudio;
	public AudioSource swipeAudio;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void swipeTop(GameObject go)
	{
		// Ignores swipes while a move is pending, so only one direction flag is set and moveObj is
		// not replaced mid-check.
		if (IsInvoking ("move")) {
			return;
		}
		isSwipeTop = true;
		enableCollider (go);
	}

	
	public void swipeBottom(GameObject go)
	{
		if (IsInvoking ("move")) {
			return;
		}
		isSwipeBottom = true;
		enableCollider (go);
	}

	public void swipeLeft(GameObject go)
	{
		if (IsInvoking ("move")) {
			return;
		}
		isSwipeLeft = true;
		enableCollider (go);
	}

	public void swipeRight(GameObject go)
	{
		if (IsInvoking ("move")) {
			return;
		}
		isSwipeRight = true;
		enableCollider (go);
	}

	private void enableCollider(GameObject go)
	{
		// The quaternion z is 0 for an unrotated block. Otherwise the probe offsets are moved to
		// the other local axis, so for example a top swipe probes at (0.5, 0).
		if (go.transform.rotation.z == 0) {
			if (isSwipeTop) {
				go.GetComponent<BoxCollider2D> ().offset = new Vector2 (0, 0.5f); 
			} else if (isSwipeBottom) {
				go.GetComponent<BoxCollider2D> ().offset = new Vector2(0, -0.5f); 
			} else if (isSwipeRight) {
				go.GetComponent<BoxCollider2D> ().offset = new Vector2 (0.5f, 0); 
			} else if (isSwipeLeft) {
				go.GetComponent<BoxCollider2D> ().offset = new Vector2 (-0.5f, 0); 
			}
		} else {
			if (isSwipeTop) {
				go.GetComponent<BoxCollider2D> ().offset = new Vector2 (0.5f, 0); 
			} else if (isSwipeBottom) {
				go.GetComponent<BoxCollider2D> ().offset = new Vector2(-0.5f, 0); 
			} else if (isSwipeRight) {
				go.GetComponent<BoxCollider2D> ().offset = new Vector2 (0, -0.5f); 
			} else if (isSwipeLeft) {
				go.GetComponent<BoxCollider2D> ().offset = new Vector2 (0, 0.5f); 
			}
		}

		moveObj = go;
		// The 0.1 s delay lets the moved trigger report to Level094Button before move reads
		// isCollised.
		Invoke ("move", 0.1f);
	}

	private void move()
	{
		// Moves only when the probe found nothing; for example, a top swipe from y = 1.0 tweens to
		// y = 1.68 over 0.1 s.
		if (!moveObj.GetComponent<Level094Button> ().isCollised) {
			if (isSwipeTop) {
				TweenPosition.Begin (moveObj, 0.1f, new Vector3 (moveObj.transform.position.x, moveObj.transform.position.y + distance, moveObj.transform.position.z));
			}
			if (isSwipeBottom) {
				TweenPosition.Begin (moveObj, 0.1f, new Vector3 (moveObj.transform.position.x, moveObj.transform.position.y - distance, moveObj.transform.position.z));
			}
			if (isSwipeLeft) {
				TweenPosition.Begin (moveObj, 0.1f, new Vector3 (moveObj.transform.position.x - distance, moveObj.transform.position.y, moveObj.transform.position.z));
			}
			if (isSwipeRight) {
				TweenPosition.Begin (moveObj, 0.1f, new Vector3 (moveObj.transform.position.x + distance, moveObj.transform.position.y, moveObj.transform.position.z));
			}

			swipeAudio.Play ();
			// Other blocks' colliders stay off during the 0.1 s tween and come back at 0.11 s,
			// just after it ends.
			disableBlocks ();
		}

		// The probe offset and all flags are reset whether or not the block moved, ready for the
		// next swipe.
		moveObj.GetComponent<BoxCollider2D> ().offset = Vector2.zero;
		isSwipeTop = false;
		isSwipeBottom = false;
		isSwipeRight = false;
		isSwipeLeft = false;
		Invoke ("enableBlocks", 0.11f);
	}

	private void disableBlocks()
	{
		for (int i = 0; i < arrBlocks.Length; i++) {
			arrBlocks[i].GetComponent<BoxCollider2D>().enabled = false;
		}
	}

	private void enableBlocks()
	{
		for (int i = 0; i < arrBlocks.Length; i++) {
			arrBlocks[i].GetComponent<BoxCollider2D>().enabled = true;
		}
	}

	public void hideMainBlock()
	{
		// Cancels every pending invoke on this component, including a queued enableBlocks, so the
		// blocks stay disabled.
		CancelInvoke ();
		// Slides the main block to world x = 4, keeping its y and z.
		TweenPosition.Begin (mainBlock, 0.5f, new Vector3 (4, mainBlock.transform.position.y, mainBlock.transform.position.z));
		magicAudio.Play ();
		disableBlocks ();
		Invoke ("hideMinigame", 1.0f);
		// The key becomes touchable and is tinted white as the puzzle ends.
		key.GetComponent<BoxCollider2D> ().enabled = true;
		TweenColor.Begin (key, 0.1f, Color.white);
	}

	public void keyToBottom()
	{
		// Re-parents the key under keyContainer, then tweens it 0.2 left and down to y = -1.4.
		key.transform.parent = GameObject.Find ("keyContainer").gameObject.transform;
		TweenPosition.Begin (key, 0.5f, new Vector3 (key.transform.position.x - 0.2f, -1.4f, key.transform.position.z));
		// hideMainBlock starts 0.3 s into the 0.5 s key drop.
		Invoke ("hideMainBlock", 0.3f);
	}

	private void hideMinigame()
	{
		TweenPosition.Begin (gameObject, 0.5f, new Vector3 (6, 0, 0));
	}

	public void openDoor()
	{
		doorlock.SetActive (false);
		gameObject.GetComponent<AudioSource> ().Play ();
		GameObject.Find ("Exit").GetComponent<Exit>().openDelayed_1 ();
	}

}
