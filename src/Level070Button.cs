/*
 * Tracks whether this button overlaps another object whose name contains button. On overlap it
 * records that object as bigButton and turns off both objects' colliders children and this
 * button's exit child. On leaving it turns them back on, except this button's own colliders.
 */
using UnityEngine;

public class Level070Button : MonoBehaviour {

	public bool isCollisionWithSquare;
	public bool isCollisionWithButton;
	public GameObject bigButton;
	// Use this for initialization
	void Start () {
		
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		if (col.gameObject.name.Contains("button")) {
			isCollisionWithButton = true;
			col.gameObject.transform.Find ("colliders").gameObject.SetActive (false);
			gameObject.transform.Find ("colliders").gameObject.SetActive (false);
			gameObject.transform.Find ("exit").gameObject.SetActive (false);
			// bigButton is not cleared on leaving, so it keeps the last button touched;
			// Level070BlackSqaure2 checks its name for the win.
			bigButton = col.gameObject;
		} 
	}

	void OnTriggerExit2D(Collider2D col)
	{
		if (col.gameObject.name.Contains("button")) {
			isCollisionWithButton = false;
			col.gameObject.transform.Find ("colliders").gameObject.SetActive (true);
			gameObject.transform.Find ("exit").gameObject.SetActive (true);
		} 
	}

	// Update is called once per frame
	void Update () {
		
	}
}
