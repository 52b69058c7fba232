/*
 * A grid cell that toggles its sprite visibility and isCellOpen on each touch down, then asks the
 * controller to check for a solution on touch up; сellEmpty is set per cell and read by the
 * controller.
 */
using UnityEngine;

public class Level021Square : MonoBehaviour {

	public bool сellEmpty;
	public bool isCellOpen;
	private Level021Controller controller;
	void Start () {
		controller = FindObjectOfType<Level021Controller> ();
	}
	void OnTouchDown(Vector2 pos) {
		// Visibility and isCellOpen flip together, so they keep whatever relation they start with.
		gameObject.GetComponent<SpriteRenderer> ().enabled = !gameObject.GetComponent<SpriteRenderer> ().enabled;
		isCellOpen = !isCellOpen;

	}
	void OnTouchDrag(Vector2 pos) {}
	void OnTouchUp() {
		controller.checkFinish ();
	}
	void Update () {
		
	}
}
