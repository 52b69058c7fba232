/*
 * Follows the ball each frame at depth 0.2 and shows the object hp only while it overlaps
 * SlingShot_2; Level071Ball reads hp's height for its launch.
 */
using UnityEngine;

public class Level071SlingCollider : MonoBehaviour {

	public GameObject hp;
	public GameObject ball;
	// Use this for initialization
	void Start () {
		
	}
	
	void OnTriggerEnter2D(Collider2D col)
	{
		if (col.gameObject.name=="SlingShot_2") {
			hp.SetActive (true);
		}

	}

	void OnTriggerExit2D(Collider2D other)
	{
		if (other.gameObject.name=="SlingShot_2") {
			hp.SetActive (false);
		}

	}

	// Update is called once per frame
	void Update () {
		transform.position = new Vector3 (ball.transform.position.x, ball.transform.position.y, 0.2f);
	}
}
