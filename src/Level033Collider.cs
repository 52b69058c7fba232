/*
 * Acts as a pointer probe: while a romb is pressed or dragged, it follows the mouse position,
 * converted through Camera.main while keeping its own z. Each "square" trigger it enters is handed
 * the controller's active romb. On release it returns to its start spot and re-enables its
 * CircleCollider2D.
 */
using UnityEngine;

public class Level033Collider : MonoBehaviour {

	private Vector3 coliderStartPos;
	private Level033Controller controller;

	void Start () {
		coliderStartPos = gameObject.transform.position;
		controller = FindObjectOfType<Level033Controller> ();
	}

	void OnTriggerEnter2D(Collider2D col) {
		if (col.gameObject.name.Contains ("square")) {
			col.GetComponent<Level033Square>().setMainRomb (controller.activeRomb);
		}
	}

	public void colliderTooTouchPosition () {
		Vector3 mousePos = Input.mousePosition;
		Vector3 newPos = Camera.main.ScreenToWorldPoint (mousePos);
		gameObject.transform.position = new Vector3 (newPos.x, newPos.y, gameObject.transform.position.z);	
	}

	public void colliderTooStartPosition () {
		gameObject.transform.position = coliderStartPos;
		gameObject.GetComponent<CircleCollider2D> ().enabled = true;
	}



}
