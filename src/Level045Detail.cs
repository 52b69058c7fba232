/*
 * Lets a dragged piece snap onto a slot found by its child "topCollider", or slide back to where
 * it started, and then asks Level045Controller whether the puzzle is done. On release the piece
 * turns its own collider off and runs three timed steps. At 0.05 s the collider and the child come
 * back on. At 0.2 s the position is judged. At 0.3 s the sorting order is reset and the finish
 * check runs.
 */
using UnityEngine;

public class Level045Detail : MonoBehaviour 
{
	public bool isCollised;
	public bool isCollisedWithDesk;
	private Level045Controller controller;
	private Vector3 startPos;
	private string deskColliderName;
	// Use this for initialization
	void Start () 
	{
		startPos = transform.position;
		controller = FindObjectOfType<Level045Controller> ();
	}

	private void OnTouchDown(Vector2 pos)
	{
		GetComponent<SpriteRenderer> ().sortingOrder = 1;
		controller.clickAudio.Play ();
	}

	private void OnTouchUp()
	{
		Invoke ("enableCollider", 0.05f);
		if (gameObject.GetComponent<BoxCollider2D> () == null) 
		{
			gameObject.GetComponent<PolygonCollider2D> ().enabled = false;
		}
		else 
		{
			gameObject.GetComponent<BoxCollider2D> ().enabled = false;
		}
		Invoke ("checkPosition", 0.2f);
		Invoke ("setOrderInLayer", 0.3f);
		controller.touchAudioPlay ();
	}

	private void checkPosition()
	{
		// Snap only when this piece overlaps no object named "Detail" or "Collider_" and the child
		// reports a slot. The z of startPos is kept, so the piece's depth does not change.
		if (!isCollised && transform.Find ("topCollider").gameObject.GetComponent<Level045TopCollider> ().isCollised) 
		{
			GameObject target = transform.Find ("topCollider").gameObject.GetComponent<Level045TopCollider> ().collisedObj;
			TweenPosition.Begin (gameObject, 0.1f, new Vector3 (target.transform.position.x, target.transform.position.y, startPos.z));
			isCollisedWithDesk = true;
		}
		else 
		{
			TweenPosition.Begin (gameObject, 0.2f, startPos);
			isCollisedWithDesk = false;
		}
		// The child stays hidden until the next release, when enableCollider shows it again.
		disableCollider ();
	}

	private void setOrderInLayer()
	{
		GetComponent<SpriteRenderer> ().sortingOrder = 0;
		controller.checkFinish ();
	}

	private void enableCollider()
	{
		if (gameObject.GetComponent<BoxCollider2D> () == null) 
		{
			gameObject.GetComponent<PolygonCollider2D> ().enabled = true;
		}
		else 
		{
			gameObject.GetComponent<BoxCollider2D> ().enabled = true;
		}
		transform.Find ("topCollider").gameObject.SetActive (true);
	}

	private void disableCollider()
	{
		transform.Find ("topCollider").gameObject.SetActive (false);
	}

	private void OnTriggerEnter2D(Collider2D col)
	{
		if (col.gameObject.name.Contains ("Detail") || col.gameObject.name.Contains ("Collider_")) 
		{
			isCollised = true;
		}
	}

	private void OnTriggerExit2D(Collider2D col)
	{
		if (col.gameObject.name.Contains ("Detail") || col.gameObject.name.Contains ("Collider_")) 
		{
			isCollised = false;
		}
	}

	// Update is called once per frame
	void Update () 
	{
		
	}
}
