/*
 * Child of a Level072Transporter that shows its parent's black line and sets its label while
 * touching an object whose name contains angle.
 */
using UnityEngine;

public class Level072Collider : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		if (col.gameObject.name.Contains("angle")) {
			transform.parent.gameObject.GetComponent<Level072Transporter> ().blackLine.SetActive (true);
			// The label shows the object's name with angle removed, so an object named angle45
			// displays 45.
			transform.parent.gameObject.GetComponent<Level072Transporter> ().angleText.text = col.gameObject.name.Replace ("angle", string.Empty);
		}
	}

	void OnTriggerExit2D(Collider2D col)
	{
		if (col.gameObject.name.Contains("angle")) {
			transform.parent.gameObject.GetComponent<Level072Transporter> ().blackLine.SetActive (false);
		}
	}

	// Update is called once per frame
	void Update () {
		
	}
}
