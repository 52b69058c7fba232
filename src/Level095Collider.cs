/*
 * Drag marker whose trigger reports the endpoint it touches, meaning any object named with minuse
 * or plus. On entry it records that object and calls the point's checkColision. Each frame it
 * keeps the second vertex of the optional line ln at its own position.
 */
using UnityEngine;

public class Level095Collider : MonoBehaviour {

	public LineRenderer ln;
	public bool isCollised;
	public GameObject collisedObj;
	// Use this for initialization
	void Start () {
	
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		if (col.gameObject.name.Contains ("minuse") || col.gameObject.name.Contains ("plus")) {
			isCollised = true;
			collisedObj = col.gameObject;

			// Calls the point's checkColision, which the point also runs itself on the first
			// touch.
			col.GetComponent<Level095Point>().checkColision();
		}
	}

	void OnTriggerExit2D(Collider2D col)
	{
		if (col.gameObject.name.Contains ("minuse") || col.gameObject.name.Contains ("plus")) {
			isCollised = false;
		}
	}
	// Update is called once per frame
	void Update () {
		if (ln != null) {
			// Keeps vertex 0's z so that only x and y follow the marker.
			ln.SetPosition(1, new Vector3(transform.position.x, transform.position.y, ln.GetPosition(0).z));
		}
	}
}
