/*
 * Collects, without duplicates, the squares this object's trigger touches that are not flagged as
 * the ball's cell; Level040Controller clears arrEmptySquares before each request and reads it
 * afterwards.
 */
using UnityEngine;
using System.Collections.Generic;

public class Level040Main : MonoBehaviour {

	public GameObject collisedCell;
	public List<GameObject> arrEmptySquares = new List<GameObject>();


	// Use this for initialization
	void Start () {

	}
	
	void OnTriggerEnter2D (Collider2D col) {
		if (col.gameObject.name.Contains ("square")) {
			if (!col.gameObject.GetComponent<Level040Cell> ().isCollisedWithBall) {
				if (!arrEmptySquares.Contains (col.gameObject)) {
					arrEmptySquares.Add (col.gameObject);
				}
			} else {
				
			}
			
		}
	}

	void Update () {
	
	}
}
