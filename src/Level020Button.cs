/*
 * A touch starts a word-drawing stroke: the shared word collider moves onto this button and then
 * follows the mouse every frame while the touch is held. On release it is parked at (-5, -5) and
 * the controller checks the collected word.
 */
using UnityEngine;

public class Level020Button : MonoBehaviour {
	private Level020Controller controller;
	private bool isTouchDown;
	/// <summary>
	/// Set by the word collider when this button's letter is added; the controller clears it.
	/// </summary>
	public bool isWordWriting;
	void Start () {
		controller = FindObjectOfType <Level020Controller> ();

	}
	void OnTouchDown(Vector2 pos) {
		controller.wordCollider.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, -1f);
		isTouchDown = true;
	}
	void OnTouchDrag(Vector2 pos) {}
	void OnTouchUp() {
		isTouchDown = false;
		// Parking the collider off the grid stops it from touching any more buttons.
		controller.wordCollider.transform.position = new Vector3(-5f, -5f, controller.wordCollider.transform.position.z);
		controller.checkWord();
	}
	void Update () {
		if (isTouchDown) {
			controller.wordCollider.transform.position = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		}
	}
}
