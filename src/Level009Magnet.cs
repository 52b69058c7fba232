/*
 * Snaps the dragged magnet onto the car. Entering the trigger named "magnetCol" sets isCollised,
 * stores that collider and shrinks this box to 0.1. Released there, the magnet takes the
 * collider's x and y, stops dragging, becomes a child of the car and turns off its own collider.
 * Released elsewhere, it tweens back to (-1.05, -1.3). Exits are ignored once the magnet is
 * parented to the car, so isCollised stays true.
 */
using UnityEngine;

public class Level009Magnet : MonoBehaviour
{
	public GameObject car;

	private GameObject magnetCollider;

	public bool isCollised;

	private Vector3 startPos;

	private void Start () 
	{
		startPos = new Vector3 (-1.05f, -1.3f, transform.position.z);
	}

	private void OnTouchDown (Vector2 pos)
	{

	}

	private void OnTouchUp ()
	{
		if (isCollised) {
			gameObject.transform.position = new Vector3 (magnetCollider.transform.position.x, magnetCollider.transform.position.y, transform.position.z);
			GetComponent<DragListener> ().isTouch = false;
			transform.parent = car.transform;
			gameObject.GetComponent<BoxCollider2D> ().enabled = false;
		} else {
			TweenPosition.Begin (gameObject, 0.2f, startPos);
		}
	}

	private void OnTriggerEnter2D (Collider2D col)
	{
		if (col.gameObject.name == "magnetCol") {
			isCollised = true;
			magnetCollider = col.gameObject;
			GetComponent<BoxCollider2D> ().size = new Vector2 (0.1f, 0.1f);
		}
	}

	private void OnTriggerExit2D (Collider2D col)
	{
		if (col.gameObject.name == "magnetCol" && transform.parent != car.transform) {
			isCollised = false;
			GetComponent<BoxCollider2D> ().size = new Vector2 (0.75f, 0.75f);
		}
	}

	private void Update () 
	{

	}
}
