/*
 * Click handlers for level 71, each taking the clicked object. The image moves while flipping 180
 * degrees, the car slides and stops taking clicks, and the sling is swapped for its second form
 * while the basket becomes clickable. openDoor hides the lock and opens the exit.
 */
using UnityEngine;

public class Level071Controller : MonoBehaviour {

	public GameObject basket;
	public GameObject sling2;
	public GameObject hp;
	public GameObject doorlock;
	public AudioSource clickAudio;

	// Use this for initialization
	void Start () {
		
	}

	public void clickToImage(GameObject image)
	{
		clickAudio.Play ();
		TweenPosition.Begin (image, 0.5f, new Vector3 (1.26f, 0f, 0f));
		TweenRotation.Begin (image, 0.5f, Quaternion.Euler (new Vector3 (0f, 0f, 180f)));
	}

	public void clickToCar(GameObject car)
	{
		clickAudio.Play ();
		TweenPosition.Begin (car, 0.3f, new Vector3 (0.85f, -1f, car.transform.position.z));
		car.GetComponent<BoxCollider2D> ().enabled = false;
	}

	public void clickToSling(GameObject sling)
	{
		clickAudio.Play ();
		basket.GetComponent<BoxCollider2D> ().enabled = true;
		sling.SetActive (false);
		sling2.SetActive (true);
	}

	public void openDoor(){
		doorlock.SetActive (false);
		GetComponent<AudioSource> ().Play ();
		GameObject.Find ("Exit").GetComponent<Exit> ().openDelayed_1();
	}

	// Update is called once per frame
	void Update () {
		
	}
}
