/*
 * Makes a draggable object that tweens back to its start when released and breaks what it is
 * dropped on. Hitting the object named Pillow hides it and releases feathers plus a second object;
 * hitting Cage only hides the cage. Both hits clear DragListener's isTouch and tween the object
 * home.
 */
using UnityEngine;

public class Level068Trost : MonoBehaviour {

	public GameObject feathers;
	public GameObject pass2;
	private Vector3 startPos;
	public AudioSource clickAudio;
	public AudioSource breakAudio;

	// Use this for initialization
	void Start () {
		// World position at start; both release and each hit tween back to it.
		startPos = transform.position;
	}

	void OnTouchDown(Vector2 pos)
	{
		clickAudio.Play ();
		gameObject.GetComponent<DragListener> ().isTouch = true;
		// Raise the sprite while held; it goes back to 0 on release or on a hit.
		GetComponent<SpriteRenderer>().sortingOrder = 1;
	}

	void OnTouchUp()
	{
		TweenPosition.Begin (gameObject, 0.2f, startPos);
		GetComponent<SpriteRenderer> ().sortingOrder = 0;
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		if (col.gameObject.name=="Pillow") {
			gameObject.GetComponent<DragListener> ().isTouch = false;
			TweenPosition.Begin (gameObject, 0.2f, startPos);
			feathers.SetActive (true);
			TweenScale.Begin(feathers, 0.3f, Vector3.one);
			// The feathers scale up over 0.3 s, and their drop starts 0.4 s after the hit, once
			// the scale-up has ended.
			Invoke ("feathersToBottom", 0.4f);
			col.gameObject.SetActive (false);
			GetComponent<SpriteRenderer>().sortingOrder = 0;
			breakAudio.Play ();
		}

		if (col.gameObject.name=="Cage") {
			gameObject.GetComponent<DragListener> ().isTouch = false;
			TweenPosition.Begin (gameObject, 0.2f, startPos);
			col.gameObject.SetActive (false);
			GetComponent<SpriteRenderer>().sortingOrder = 0;
			breakAudio.Play ();
		}
	}

	void feathersToBottom()
	{
		// Both targets use absolute world Y values, with small X offsets from where each object
		// currently sits.
		TweenPosition.Begin (feathers, 0.5f, new Vector3 (feathers.transform.position.x + 0.3f, -2.5f, feathers.transform.position.z));
		TweenPosition.Begin (pass2, 0.5f, new Vector3(pass2.transform.position.x+0.5f, -1.55f, pass2.transform.position.z));
		TweenScale.Begin (pass2, 0.5f, new Vector3(0.3f, 0.3f, 1f));
	}

	void OnTriggerExit2D(Collider2D col)
	{
		if (col.gameObject.name=="name_obj") {
			
		}
	}

	void Update () {
		
	}
}
