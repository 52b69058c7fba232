/*
 * Marks a sliding block as blocked while its trigger overlaps any object whose name contains
 * Button or Collider. When the object named ButtonMain reaches the one named exit, it tells the
 * controller on Items to drop the key.
 */
using UnityEngine;

public class Level094Button : MonoBehaviour {

	public bool isCollised;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		if (col.gameObject.name.Contains ("Button") || col.gameObject.name.Contains ("Collider")) {
			isCollised = true;
		}

		if (gameObject.name == "ButtonMain" && col.gameObject.name == "exit") {
			// Fires for ButtonMain whether or not the block-name check above matched.
			GameObject.Find("Items").GetComponent<Level094Contoller>().keyToBottom();
		}
	}

	void OnTriggerExit2D(Collider2D col)
	{
		if (col.gameObject.name.Contains ("Button") || col.gameObject.name.Contains ("Collider")) {
			isCollised = false;
		}
	}
}
