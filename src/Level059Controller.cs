/*
 * Runs a swipe puzzle on a desk of balls. scaleMinigame plays a click, moves the small desk up,
 * scales it to full size and then swaps it for the playable desk and its swipe collider. Each step
 * is chained by Invoke with a delay slightly shorter than the tween before it. Each swipe method
 * moves every ball one way and clears its partner. checkFinish counts balls with isTruePos set;
 * once all are set, it plays the magic sound, slides this object to the right and opens the exit.
 */
using UnityEngine;

public class Level059Controller : MonoBehaviour {
	
	public GameObject[] arrMoveObjects;
	public GameObject swipeCollider;
	public GameObject desk1;
	public GameObject desk2;
	public float moveDistance;
	public float moveColliderDistance;
	public AudioSource magicAudio;
	public AudioSource swipeAudio;
	public AudioSource clickAudio;
	public AudioSource dropAudio;

	void Start () {

	}

	/// <summary>
	/// Null-checked, unlike the other sounds, so the drop sound may be left unassigned.
	/// </summary>
	public void playDropAudio() {
		if (dropAudio != null) {
			dropAudio.Play ();
		}
	}

	public void scaleMinigame() {
		clickAudio.Play ();
		TweenPosition.Begin (desk2, 0.2f, new Vector3(0, 1f, desk2.transform.position.z));
		// 0.17 s starts the scale tween just before the 0.2 s move tween ends; showDesk likewise
		// follows 0.29 s into the 0.3 s scale.
		Invoke ("scaleDesk2", 0.17f);
	}

	private void scaleDesk2() {
		TweenScale.Begin (desk2, 0.3f, new Vector3(1, 1, 1));
		Invoke ("showDesk", 0.29f);
		swipeAudio.Play ();
	}

	private void showDesk() {
		desk2.SetActive (false);
		desk1.SetActive (true);
		swipeCollider.SetActive (true);
	}

	public void swipeLeft() {
		for (int i = 0; i < arrMoveObjects.Length; i++) {
			// Each element of arrMoveObjects needs a Level059Ball component; the move starts
			// before partner is cleared.
			arrMoveObjects [i].GetComponent<Level059Ball> ().moveLeft ();
			arrMoveObjects [i].GetComponent<Level059Ball> ().partner = null;
			
		}
	}

	public void swipeRight() {
		for (int i = 0; i < arrMoveObjects.Length; i++) {
			arrMoveObjects [i].GetComponent<Level059Ball> ().moveRight ();
			arrMoveObjects [i].GetComponent<Level059Ball> ().partner = null;
		}
	}

	public void swipeTop() {
		for (int i = 0; i < arrMoveObjects.Length; i++) {
			arrMoveObjects [i].GetComponent<Level059Ball> ().moveTop ();
			arrMoveObjects [i].GetComponent<Level059Ball> ().partner = null;
		}
	}

	public void swipeBottom() {
		for (int i = 0; i < arrMoveObjects.Length; i++) {
			arrMoveObjects [i].GetComponent<Level059Ball> ().moveBottom ();
			arrMoveObjects [i].GetComponent<Level059Ball> ().partner = null;
		}
	}

	public void checkFinish() {
		int trueCount = 0;
		for (int i = 0; i < arrMoveObjects.Length; i++) {
			if (arrMoveObjects[i].GetComponent<Level059Ball>().isTruePos) {
				trueCount++;
			}
		}

		// An empty array gives 0 == 0 and counts as solved. Every ball that moved calls this, so a
		// finish already pending is not scheduled again.
		if (trueCount == arrMoveObjects.Length && !IsInvoking ("hideDesk")) {
			magicAudio.Play ();
			Invoke ("hideDesk", 0.8f);
		}
	}

	private void hideDesk() {
		// Slides to x 5 over 1 s; openDoor is scheduled 1.2 s later, after the slide has ended.
		TweenPosition.Begin (this.gameObject, 1.0f, new Vector3(5, 0, 0));
		Invoke ("openDoor", 1.2f);
	}

	public void openDoor() {
		// Uses the AudioSource on this object and the Exit component on the object named "Exit",
		// found by name.
		this.gameObject.GetComponent<AudioSource> ().Play ();
		GameObject.Find ("Exit").GetComponent<Exit> ().openDelayed_1 ();
	}

	void Update () {
		
	}


}
