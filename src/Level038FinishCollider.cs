/*
 * Marks whether a gray circle is over this trigger; Level038Controller needs every finish collider
 * marked to end the level.
 */
using UnityEngine;

public class Level038FinishCollider : MonoBehaviour {

	public bool isCollised;

	void Start ()
	{

	}

	void OnTriggerEnter2D (Collider2D col)
	{
		if (col.gameObject.name.Contains ("gray")) {
			isCollised = true;
		}
	}

	void OnTriggerExit2D (Collider2D col)
	{
		if (col.gameObject.name.Contains ("gray")) {
			isCollised = false;
		}
	}
	void Update ()
	{

	}

}
