/*
 * Direction button: a touch starts a sweep along this arrow's rotation. The arrow hides itself
 * when it overlaps a busy hexagon or a break object.
 */
using UnityEngine;

public class Level043Arrow : MonoBehaviour 
{
	private Level043Controller controller;
	// Use this for initialization
	void Start () 
	{
		controller = FindObjectOfType<Level043Controller> ();
	}
	
	void OnTouchDown (Vector2 pos) 
	{
		controller.checkEmptyHex (gameObject);
		controller.clickAudio.Play ();
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		if (col.gameObject.name.Contains ("hexagon")) {
			if (col.gameObject.GetComponent<Level043Hexagon> ().isBusy) {
				// After each move the controller reactivates every arrow and shows only those
				// still active, so this hides blocked directions.
				gameObject.SetActive (false);
			}
		}
		if (col.gameObject.name.Contains ("break")) {
			gameObject.SetActive (false);
		}
	}

	void OnTriggerExit2D(Collider2D other)
	{
		if (other.gameObject.name == "name_obj") {
		}
	}

	// Update is called once per frame
	void Update () {
	
	}
}
