/*
 * Drag-and-drop item that is placed only when it is released while touching the object named
 * Bucket. If released anywhere else, it tweens back to where it started.
 */
using UnityEngine;

public class Level093Umbrella : MonoBehaviour {

	/// <summary>
	/// World position captured in Start; a release away from the Bucket tweens back here over 0.2
	/// s.
	/// </summary>
	private Vector3 startPos;

	private bool isCollised;
	public GameObject umbrellaPart;
	// Use this for initialization
	void Start () {
		startPos = this.transform.position;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTouchDown(Vector2 pos)
	{
		TweenPosition.Begin (gameObject, 0, this.transform.position);
	}

	void OnTouchUp()
	{
		// isCollised is kept by the trigger callbacks below; a release over the Bucket swaps this
		// object for umbrellaPart.
		if (isCollised) {
			gameObject.SetActive(false);
			umbrellaPart.SetActive(true);
		} else {
			TweenPosition.Begin (gameObject, 0.2f, startPos);
		}
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		if(col.gameObject.name == "Bucket")
		{
			isCollised = true;
		}
	}

	void OnTriggerExit2D(Collider2D col)
	{
		if(col.gameObject.name == "Bucket")
		{
			isCollised = false;
		}
	}
}
