/*
 * Collects, without duplicates, the free hexagons the sweeping ballCollider touches into
 * arrEmptyHex for Level043Controller.
 */
using UnityEngine;
using System.Collections;

public class Level043Ball : MonoBehaviour {

	public GameObject ballCollider;
	public ArrayList arrEmptyHex = new ArrayList();
	// Use this for initialization
	void Start () {
	}
	
	void OnTriggerEnter2D(Collider2D col)
	{
		if (col.gameObject.name.Contains ("hexagon")) {
			if (col.gameObject.GetComponent<Level043Hexagon> ().isBusy) {
				// A zero-length tween to its current local position halts the collider's 0.4 s
				// sweep at the first busy hexagon or break object.
				TweenPosition.Begin(ballCollider, 0f, ballCollider.transform.localPosition);

			} else {
				if (!arrEmptyHex.Contains (col.gameObject)) {
					arrEmptyHex.Add (col.gameObject);
				}
			}

		}
		if (col.gameObject.name.Contains ("break")) {
			TweenPosition.Begin(ballCollider, 0f, ballCollider.transform.localPosition);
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
