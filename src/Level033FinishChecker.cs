/*
 * When its trigger meets "mainButtonFinishCollider", it sets isFinish on the scene's
 * Level030Contoller and runs its checkFinish.
 */
using UnityEngine;

public class Level033FinishChecker : MonoBehaviour {


	Level030Contoller controller; 
	// Use this for initialization
	void Start () {
		controller = FindObjectOfType<Level030Contoller> ();
	}


	void OnTriggerEnter2D (Collider2D col) {
		if (col.gameObject.name == "mainButtonFinishCollider") {
			controller.isFinish = true;
			controller.checkFinish ();
		}
	}
}
