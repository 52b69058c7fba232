/*
 * Moves a block on a grid in steps of 1.25 units after a swipe. Each swipe first tweens a probe
 * object one step ahead. 0.25 s later, move reads the probe's Level070Collider flags. It either
 * cancels the step if the probe was blocked, or moves the block, reparenting buttons to the object
 * named Items when the probe reached an exit. The block carries a button it overlaps by becoming
 * its parent, and the level ends once the red button's bigButton has a name containing blue.
 */
using UnityEngine;

public class Level070BlackSqaure2 : MonoBehaviour {

	public GameObject buttonBlack;
	public GameObject buttonRed;
	public GameObject buttonBlue;
	public GameObject collider;
	public GameObject swipeCollider;
	/// <summary>
	/// Each swipe sets one direction flag; move reads it to pick the block's step and then clears
	/// all four.
	/// </summary>
	bool isSwipeTop;
	bool isSwipeBottom;
	bool isSwipeRight;
	bool isSwipeLeft;
	/// <summary>
	/// Set once an overlapped button has been parented to the block by setParent; Level070Collider
	/// reads it.
	/// </summary>
	public bool isCollisedWithButton;
	public AudioSource magicAudio;
	public AudioSource swipeAudio;
	/// <summary>
	/// Button the block currently overlaps, or null after it leaves.
	/// </summary>
	public GameObject collisedObj;
	// Use this for initialization
	void Start () {
		
	}

	public void swipeLeft()
	{
		// Snap the probe to the block's centre before tweening, so it always starts from the block
		// and not from its parking point at (5, 5).
		collider.transform.position = new Vector3 (transform.position.x, transform.position.y, collider.transform.position.z);
		TweenPosition.Begin (collider, 0.23f, new Vector3(transform.position.x-1.25f, transform.position.y, collider.transform.localPosition.z));
		isSwipeLeft = true;
		// The probe tween takes 0.23 s, so move runs just after it arrives, once its trigger flags
		// are set.
		Invoke ("move", 0.25f);
	}

	public void swipeRight()
	{
		collider.transform.position = new Vector3 (transform.position.x, transform.position.y, collider.transform.position.z);
		TweenPosition.Begin (collider, 0.23f, new Vector3(transform.position.x+1.25f, transform.position.y, collider.transform.localPosition.z));
		isSwipeRight = true;
		Invoke ("move", 0.25f);

	}

	public void swipeTop()
	{
		collider.transform.position = new Vector3 (transform.position.x, transform.position.y, collider.transform.position.z);
		TweenPosition.Begin (collider, 0.23f, new Vector3(transform.position.x, transform.position.y+1.25f, collider.transform.localPosition.z));
		isSwipeTop = true;
		Invoke ("move", 0.25f);

	}

	public void swipeBottom()
	{
		collider.transform.position = new Vector3 (transform.position.x, transform.position.y, collider.transform.position.z);
		TweenPosition.Begin (collider, 0.23f, new Vector3(transform.position.x, transform.position.y-1.25f, collider.transform.localPosition.z));
		isSwipeBottom = true;
		Invoke ("move", 0.25f);
	}

	void move()
	{
		// Blocked step: clear the flags and stop, leaving the block in place and swipe input still
		// on.
		if (collider.GetComponent<Level070Collider> ().isCollised) {
			collider.GetComponent<Level070Collider> ().isCollised = false;
			isSwipeTop = false;
			isSwipeBottom = false;
			isSwipeLeft = false;
			isSwipeRight = false;
			return;
		}
		// Swipe input is off while the block moves; enableSwipeCollider turns it back on 0.22 s
		// later unless the puzzle is solved.
		swipeCollider.SetActive (false);
		// Exit reached: buttons are moved under Items, so they no longer move with the block as
		// its children.
		if (collider.GetComponent<Level070Collider> ().isCollisedWithExit) {
			// If the red button sits on a big button, that big button is detached. Otherwise a
			// carried non-red button is detached, and the red button itself only when moving up.
			if (buttonRed.GetComponent<Level070Button> ().isCollisionWithButton) {
				buttonRed.GetComponent<Level070Button> ().bigButton.transform.parent = GameObject.Find ("Items").gameObject.transform;
			} else 
			{
				if(collisedObj!=null&&!collisedObj.name.Contains("red"))
				collisedObj.transform.parent = GameObject.Find ("Items").gameObject.transform;
				
				
				if(isSwipeTop)
				{
					buttonRed.transform.parent = GameObject.Find ("Items").gameObject.transform;       
				}
			
			}
			collider.GetComponent<Level070Collider> ().isCollisedWithExit = false;
		} 
		// A zero-length tween sends the probe straight to (5, 5), the same parking point
		// Level070Collider uses when blocked.
		TweenPosition.Begin (collider, 0.0f, new Vector3(5f, 5f, collider.transform.position.z));
		// The block's step matches the probe offset: 1.25 units in the swiped direction over 0.2
		// s.
		if (isSwipeTop) {
			TweenPosition.Begin (gameObject, 0.2f, new Vector3(transform.position.x, transform.position.y+1.25f, transform.position.z));

		} else if (isSwipeBottom) {
			TweenPosition.Begin (gameObject, 0.2f, new Vector3(transform.position.x, transform.position.y-1.25f, transform.position.z));

		} else if (isSwipeLeft) {
			TweenPosition.Begin (gameObject, 0.2f, new Vector3(transform.position.x-1.25f, transform.position.y, transform.position.z));

		} else if (isSwipeRight) {
			TweenPosition.Begin (gameObject, 0.2f, new Vector3(transform.position.x+1.25f, transform.position.y, transform.position.z));


		} 
		isSwipeTop = false;
		isSwipeBottom = false;
		isSwipeLeft = false;
		collider.GetComponent<Level070Collider> ().isCollised = false;
		isSwipeRight = false;
		swipeAudio.Play ();
		// 0.22 s is longer than the 0.2 s block tween, so input returns only after the step ends.
		Invoke ("enableSwipeCollider", 0.22f);
	}

	/// <summary>
	/// Runs 0.22 s after the block first touches a button, making the button a child that moves
	/// with the block on later steps.
	/// </summary>
	void setParent()
	{
		collisedObj.transform.parent = transform;
		isCollisedWithButton = true;
	}

	void enableSwipeCollider()
	{
		// Win check: the red button's captured bigButton has a name containing blue.
		if (buttonRed.GetComponent<Level070Button> ().bigButton!=null&&buttonRed.GetComponent<Level070Button> ().bigButton.name.Contains ("blue")) {
			magicAudio.Play ();
			Invoke ("hideMinigame", 0.8f);
		} else {
			swipeCollider.SetActive (true);
		}
	
	}

	void hideMinigame()
	{
		// Slide the whole Items group to x 5 over 1 s, then open the door 0.2 s after the slide
		// ends.
		TweenPosition.Begin (GameObject.Find ("Items").gameObject, 1f, new Vector3 (5f, 0f, 0f));
		Invoke ("openDoor", 1.2f);
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		if (col.gameObject.name.Contains("button")) {
			// Turn off the button's child named colliders while the block sits on it; its name
			// contains collider, so the probe would otherwise be blocked by the button being
			// carried.
			col.gameObject.transform.Find ("colliders").gameObject.SetActive (false);
			collisedObj = col.gameObject;
			Invoke ("setParent", 0.22f);
		} 
	}

	void OnTriggerExit2D(Collider2D col)
	{
		if (col.gameObject.name.Contains("button")) {
			// Leaving a button turns its colliders and exit children back on and forgets it.
			col.gameObject.transform.Find ("colliders").gameObject.SetActive (true);
			col.gameObject.transform.Find ("exit").gameObject.SetActive (true);
			isCollisedWithButton = false;
			collisedObj = null;
		} 
	}

	public void openDoor(){
		GameObject.Find ("Items").gameObject.GetComponent<AudioSource> ().Play ();
		GameObject.Find ("Exit").GetComponent<Exit> ().openDelayed_1();
	}

	// Update is called once per frame
	void Update () {
		
	}
}
