/*
 * Ball that is loaded into a slingshot and fired at a plane. The first touch lifts it out of the
 * basket into Items and records its start position. Dropping it on SlingShot_2 snaps it into the
 * sling, and releasing it there launches it along an offset taken from the height of the object
 * hp, then returns it home after the flight. Hitting Plane hides the ball, enables the picture and
 * key colliders and drops the plane.
 */
using UnityEngine;

public class Level071Ball : MonoBehaviour {

	public GameObject toolbar;
	public GameObject hp;
	public GameObject picture;
	public GameObject key;
	public GameObject basket;
	Vector3 startPos;
	public bool isCollised;
	public AudioSource clickAudio;
	public AudioSource breakAudio;
	public AudioSource breakAudio2;

	// Use this for initialization
	void Start () {
		
	}

	void OnTouchDown(Vector2 pos)
	{
		// startPos stays zero until the first touch, so this branch runs once: the ball leaves the
		// basket's hierarchy and its world position at that moment becomes home.
		if (startPos == Vector3.zero) {
			basket.GetComponent<DragListener> ().isTouch = false;
			transform.parent = GameObject.Find ("Items").gameObject.transform;
			startPos = transform.position;
		} 
		clickAudio.Play ();
		// Only depth changes here; x and y stay where they are.
		TweenPosition.Begin (gameObject, 0.0f, new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, -1f));
	}

	void OnTouchUp()
	{
		gameObject.GetComponent<DragListener> ().isTouch = true;
		if (!isCollised) {
			TweenPosition.Begin (gameObject, 0.2f, startPos);
		} else {
			breakAudio.Play ();
			// The launch offset grows with hp's distance from fixed heights; for example, hp at y
			// -0.5 gives x +1.1 and y +0.72.
			TweenPosition.Begin (gameObject, 0.5f, new Vector3 (transform.position.x + Mathf.Abs (1.1f * (hp.transform.position.y - 0.5f)),
				transform.position.y + Mathf.Abs (1.2f * (hp.transform.position.y - 0.1f)), transform.position.z));

			Invoke ("toStartPos", 0.55f);				
		}
	}

	void toStartPos()
	{
		// The ball is only moved home if it is still active; a Plane hit during the flight hides
		// it.
		if (gameObject.activeSelf) {
			transform.position = startPos;	
		}
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		if (col.gameObject.name=="SlingShot_2") {
			toolbar.SetActive (true);

			isCollised = true;
			gameObject.GetComponent<DragListener> ().isTouch = false;
			// Snap the ball to a fixed world point in the sling.
			gameObject.transform.position = new Vector3 (-2.07f, -1.58f, transform.position.z);

		}
		if (col.gameObject.name=="Plane") {
			gameObject.SetActive (false);
			picture.GetComponent<BoxCollider2D> ().enabled = true;
			key.GetComponent<BoxCollider2D> ().enabled = true;
			breakAudio2.Play ();
			TweenPosition.Begin (col.gameObject, 0.5f, new Vector3 (col.gameObject.transform.position.x, -3, 0));
		
		}

	}

	void OnTriggerExit2D(Collider2D other)
	{
		if (other.gameObject.name=="SlingShot_2") {
			toolbar.SetActive (false);
			isCollised = false;

		}
		// Leaving the table turns dragging on and switches off the table's polygon collider, so
		// this exit can fire only once.
		if (other.gameObject.name=="table") {
			
			gameObject.GetComponent<DragListener> ().isTouch = true;
			gameObject.transform.position = new Vector3 (gameObject.transform.position.x, gameObject.transform.position.y, -1f);
			other.gameObject.GetComponent<PolygonCollider2D> ().enabled = false;

		}
	}

	// Update is called once per frame
	void Update () {
		
	}
}
