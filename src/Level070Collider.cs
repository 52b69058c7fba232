/*
 * Probe that Level070BlackSqaure2 sends one step ahead of the block before each move; its two
 * flags tell the block whether the step is blocked or lands on an exit.
 */
using UnityEngine;

public class Level070Collider : MonoBehaviour {

	public GameObject mainBlock;
	public bool isCollised;
	public bool isCollisedWithExit;
	// Use this for initialization
	void Start () {
		
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		// Any object with collider in its name blocks the step, and the probe is parked at (5, 5)
		// at once.
		if (col.gameObject.name.Contains("collider")) {
			isCollised = true;
			isCollisedWithExit = false;
			TweenPosition.Begin (gameObject, 0.0f, new Vector3(5f, 5f, gameObject.transform.position.z));
		}
		if (col.gameObject.name.Contains("exit")) {
			// An exit counts as reached when the block has no collisedObj, or when it has parented
			// a button and either the exit belongs to that button or that button is the red one.
			// Any other exit blocks the step.
			if (mainBlock.GetComponent<Level070BlackSqaure2> ().collisedObj==null ||
				(mainBlock.GetComponent<Level070BlackSqaure2> ().isCollisedWithButton&&
				mainBlock.GetComponent<Level070BlackSqaure2> ().collisedObj == col.gameObject.transform.parent.gameObject)||
				(mainBlock.GetComponent<Level070BlackSqaure2> ().isCollisedWithButton && mainBlock.GetComponent<Level070BlackSqaure2>().collisedObj.name.Contains ("red")))
			{
				isCollisedWithExit = true;
			} else {
				isCollised = true;
			}
		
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
