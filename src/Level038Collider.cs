/*
 * Gathers each distinct blue or gray circle touching its trigger children into arrCircles, which
 * Level038Controller clears before a sweep and reads after it.
 */
using UnityEngine;
using System.Collections;

public class Level038Collider : MonoBehaviour {

	public ArrayList arrCircles = new ArrayList ();

	void Start ()
	{

	}

	void Update ()
	{

	}

	void OnTriggerEnter2D (Collider2D col)
	{
		if (col.gameObject.name.Contains ("blue_circle") || col.gameObject.name.Contains ("gray_circle")) {
			if (!arrCircles.Contains (col.gameObject)) {
				arrCircles.Add (col.gameObject);
			}
		}
	}
		
	void OnTriggerExit2D(Collider2D other)
	{
		if(other.gameObject.name == "name_obj") {
		}
	}

}
