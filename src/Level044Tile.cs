/*
 * Forwards touches to Level044Controller and tracks whether this tile overlaps a collider whose
 * name contains the tile's own name, setting the flag true on entering and false on leaving.
 */
using UnityEngine;

public class Level044Tile : MonoBehaviour {

	public bool isTruePos;
	private Level044Controller controller;
	// Use this for initialization
	void Start () {
		controller = FindObjectOfType<Level044Controller> ();
	}
	
	void OnTouchUp ()
	{
		controller.clickToSoap (gameObject);
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		if (col.gameObject.name.Contains (gameObject.name)) {
			isTruePos = true;
		}
	}
	void OnTriggerExit2D(Collider2D col)
	{
		if (col.gameObject.name.Contains (gameObject.name)) {
			isTruePos = false;
		}
	}

	// Update is called once per frame
	void Update () {
	
	}
}
