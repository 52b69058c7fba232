/*
 * Trigger handlers for the gentleman object; each one only compares the other collider's name and
 * takes no action.
 */
using UnityEngine;

public class Level069Gentleman : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	void OnTriggerEnter2D(Collider2D col)
	{
		if (col.gameObject.name=="FetHat1") {
			
		}
	}

	void OnTriggerExit2D(Collider2D col)
	{
		if (col.gameObject.name=="name_obj") {
			
		}
	}

	void Update () {
		
	}
}
