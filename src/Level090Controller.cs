/*
 * Runs a clock sequence. swipePolzunok slides leftPozunok down and rightPolzunok up by 0.7 over
 * 1.5 s with a click sound. stopClickAudio then stops the sound and enables the mayatnik,
 * littleMayatnik and clockDoor animators, and half a second later the bird appears. Other handlers
 * show or hide the clock container, and openDoor removes the lock, plays a sound and opens the
 * exit.
 */
using UnityEngine;

public class Level090Controller : MonoBehaviour 
{
	public GameObject leftPozunok;
	public GameObject rightPolzunok;

	public GameObject mayatnik;
	public GameObject littleMayatnik;
	public GameObject clockDoor;

	public GameObject bird;
	public GameObject doorlock;
	public GameObject clockContainer;

    public AudioSource clickAudio;

	void Start () 
	{}
		public void swipePolzunok ()
		{
		TweenPosition.Begin (leftPozunok, 1.5f, new Vector3 (leftPozunok.transform.position.x, leftPozunok.transform.position.y-0.7f, leftPozunok.transform.position.z));
		TweenPosition.Begin (rightPolzunok, 1.5f, new Vector3 (rightPolzunok.transform.position.x, rightPolzunok.transform.position.y+0.7f, rightPolzunok.transform.position.z));
		clickAudio.Play();
		// The delay matches the tween length, so the animations start once the sliders arrive.
		Invoke ("stopClickAudio", 1.5f);
		}

	void stopClickAudio ()
	{
		clickAudio.Stop ();
		mayatnik.GetComponent<Animator> ().enabled = true;
		littleMayatnik.GetComponent<Animator> ().enabled = true;
		clockDoor.GetComponent<Animator> ().enabled = true;
		Invoke ("showBird", 0.5f);
	}

	void showBird ()
	{
		bird.SetActive(true);
	}


	public void clickToKey ()
	{
		clockContainer.SetActive (false);
	}

	public void showClock ()
	{
		clockContainer.SetActive(true);
	}
		public void openDoor ()
		{
		doorlock.SetActive(false);
            this.gameObject.GetComponent<AudioSource>().Play();
            GameObject.Find("Exit").GetComponent<Exit> ().openDelayed_1 ();
		}



	// Update is called once per frame
	void Update ()
	{
		
	}
}
