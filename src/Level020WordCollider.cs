/*
 * Acts as the dragged collider: on entering any object whose name contains "Button", it paints
 * that button blue, appends the text of the button's Canvas/Text child to the controller's
 * currentWord and marks the button isWordWriting.
 */
using UnityEngine;
using UnityEngine.UI;
public class Level020WordCollider : MonoBehaviour {
	public Sprite sprButtonBlue;
	private Level020Controller controller;
	void Start () {
		controller = FindObjectOfType <Level020Controller> ();
	}
	void OnTriggerEnter2D(Collider2D col) {
		if (col.gameObject.name.Contains ("Button")) {
			col.gameObject.GetComponent <SpriteRenderer>().sprite = sprButtonBlue;
			// Entering the same button twice in one stroke appends its text twice.
			controller.currentWord+= col.gameObject.transform.Find ("Canvas").gameObject.transform.Find("Text").GetComponent<Text>().text;
			col.gameObject.GetComponent<Level020Button> ().isWordWriting = true;
		}
	}
	void OnTriggerExit2D(Collider2D other) {
		if (other.gameObject.name == "Button") {	
		}
	}
	void Update () {
	}
}
