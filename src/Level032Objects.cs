/*
 * Lets the scoop or blade be dragged onto the cook. Released over the Cook02 trigger, the tool
 * shows its counterpart on the cook and hides itself; once both counterparts are showing, it asks
 * the Level032Controller on "Items" to send the cook off. Otherwise it slides back to its start
 * over 0.5 s.
 */
using UnityEngine;

public class Level032Objects : MonoBehaviour {


	public GameObject scoop;
	public GameObject blade;
	
	private bool isCollised;
	private Vector3 startPos;

	// Use this for initialization
	void Start () {
		startPos = transform.position;
	}

	void OnTouchDown (Vector2 pos) {
		TweenPosition.Begin (gameObject, 0f, transform.position);
		gameObject.GetComponent<SpriteRenderer> ().sortingOrder = 1;
	}

	void OnTouchUp () {
		if (isCollised) {
			if (gameObject.name == "Scoop") {
				scoop.SetActive (true);
				gameObject.SetActive (false);
			}
			if (gameObject.name == "Blade") {
				blade.SetActive (true);
				gameObject.SetActive (false);
			}
			// Checked on every drop, so whichever tool lands second triggers hideCook.
			if (blade.activeSelf && scoop.activeSelf) {
				GameObject.Find ("Items").GetComponent<Level032Controller> ().hideCook ();
			}
		} else {
			TweenPosition.Begin(gameObject, 0.5f, startPos);
		}
		gameObject.GetComponent<SpriteRenderer> ().sortingOrder = 0;
	}

	void OnTriggerEnter2D (Collider2D col) {
		if (col.gameObject.name == "Cook02") {
			isCollised = true;
		}
	}

	void OnTriggerExit2D (Collider2D col) {
		if (col.gameObject.name == "Cook02") {
			isCollised = false;
		}
	}

	// Update is called once per frame
	void Update () {
	
	}
}
