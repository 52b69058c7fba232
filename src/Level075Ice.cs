/*
 * Draggable ice block holding a key. Dropped on FireGas, it settles on the flame; a second later
 * it frees the key into Items and shrinks away over 3 s.
 */
using UnityEngine;

public class Level075Ice : MonoBehaviour {

	bool isCollised;
	Vector3 startPos;
	// Use this for initialization
	void Start () {
		startPos = transform.position;
	}

	void OnTouchDown(Vector2 pos)
	{
		TweenPosition.Begin (gameObject, 0, transform.position);
	}

	void OnTouchUp()
	{
		// After a FireGas hit the ice stays on the flame instead of returning.
		if (!isCollised) {
			TweenPosition.Begin (gameObject, 0.3f, startPos);
		}
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		if (col.gameObject.name=="FireGas") {
			isCollised = true;
			gameObject.GetComponent<BoxCollider2D> ().enabled = false;
			gameObject.GetComponent<DragListener> ().isTouch = false;
			TweenPosition.Begin (gameObject, 0.2f, new Vector3 (col.gameObject.transform.position.x, col.gameObject.transform.position.y+0.1f, transform.position.z));
			Invoke ("scaleIce", 1f);
		}

	}

	void scaleIce()
	{
		// The key is enabled and moved under Items before the shrink starts, so it keeps its size
		// and stays clickable while the ice scales to zero.
		gameObject.transform.Find ("key").gameObject.GetComponent<BoxCollider2D> ().enabled = true;
		gameObject.transform.Find ("key").gameObject.transform.parent = GameObject.Find ("Items").transform;
		TweenScale.Begin (gameObject, 3f, Vector3.zero);
	}

	void Update () {
		
	}
}
