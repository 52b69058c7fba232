/*
 * Flags whether an object named ccenterColider is inside this trigger and asks the controller to
 * re-check completion on every entry; leaving only clears the flag, with no re-check.
 */
using UnityEngine;

public class Level088FinishChecker : MonoBehaviour {


	public bool isColide = false;
	Level088Controller controller;
	// Use this for initialization
	void Start ()
    {
		controller = FindObjectOfType<Level088Controller>();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerEnter2D (Collider2D col)
    {
		if ((col.gameObject.name == "ccenterColider"))
        {
			isColide = true;
			controller.checkFinish();
		}
	}

	void OnTriggerExit2D (Collider2D col) 
    {
		if ((col.gameObject.name == "ccenterColider")) 
        {
			 isColide = false;
		}

	}
}
