/*
 * Runs two steps of this level. clickToKey hides the large cleaner and turns off the small
 * cleaner's polygon collider. openDoor removes the lock, plays this object's sound and asks the
 * object named Exit to open.
 */
using UnityEngine;

public class Level093Controller : MonoBehaviour {

	public GameObject cleaner;
	public GameObject cleanerBig;
	public GameObject doorlock;
	// Use this for initialization
	void Start () {
	
	}
	
	public void clickToKey()
	{
		cleanerBig.SetActive (false);
		cleaner.GetComponent<PolygonCollider2D> ().enabled = false;
	}

	public void openDoor()
	{
		doorlock.SetActive (false);
		gameObject.GetComponent<AudioSource> ().Play ();
		GameObject.Find ("Exit").GetComponent<Exit>().openDelayed_1 ();
	}
	// Update is called once per frame
	void Update () {
	
	}
}
