/*
 * Drives a timed scene started by onOpenDoor. A horn plays; triefNormal moves at 3 s and makes a
 * second, rotating move 1 s later; at 5 s it is swapped for triefKilled while a siren starts and
 * repeats every 3 s. umbrellaToTrief cancels all pending invokes, shows birds, plays triefKilled's
 * sound, removes the active inventory item and opens the door after 2 s. The other public methods
 * toggle the book, balls and umbrella.
 */
using UnityEngine;

public class Level023Controller : MonoBehaviour 
{
	public GameObject bigBook;
	public GameObject balls;
	public GameObject triefNormal;
	public GameObject triefKilled;
	public GameObject lockCollider;
	public GameObject umbrellaHalf;
	public GameObject umbrella;
	public GameObject birds;
	public GameObject doorlock;
	public AudioSource gudokAudio;
	public AudioSource sirenaAudio;
	public AudioSource manCryAudio;

	/// <summary>
	/// Saved in Start so that restart can put triefNormal back.
	/// </summary>
	private Vector3 triefNormalStartPosition;

	void Start()
	{
		triefNormalStartPosition = triefNormal.transform.position;
	}
	public void onOpenDoor()	
	{
		gudokAudio.Play ();
		Invoke ("playSirenaAudio", 5f);
		Invoke ("goTriefNormal", 3);
		Invoke ("showTriefKill", 5);
	}
	public void goTriefNormal()
	{
		// The offsets apply to the position at the moment each step runs.
		TweenPosition.Begin (triefNormal, 1f, triefNormal.transform.position + new Vector3(-1f,-.5f,0));
		Invoke ("goTriefNormal2", 1f);
		Invoke ("manCyPlay", 1.7f);
	}
	public void goTriefNormal2()
	{
		TweenPosition.Begin (triefNormal, 0.5f, triefNormal.transform.position + new Vector3(-1f,-1.3f,0));
		TweenRotation.Begin (triefNormal, 0.4f, Quaternion.Euler(0,0,-90));
	}
	private void manCyPlay()
	{
		manCryAudio.Play ();
	}
	public void openBook()
	{
		bigBook.SetActive (!bigBook.activeSelf);
	}
	public void showBalls()
	{
		balls.SetActive (true);
		lockCollider.GetComponent<TouchListener> ().isTouch = true;
	}
	private void playSirenaAudio()
	{
		// The method reschedules itself before playing, so the siren repeats every 3 s until
		// umbrellaToTrief calls CancelInvoke.
		Invoke ("playSirenaAudio", 3f);
		sirenaAudio.Play ();
	}
	private void showTriefKill()
	{
		triefNormal.SetActive (false);
		triefKilled.SetActive (true);
	}
	private void restart()
	{
		triefNormal.SetActive (true);
		triefKilled.SetActive (false);
		lockCollider.GetComponent<TouchListener> ().isTouch = true;
		sirenaAudio.Stop ();
		triefNormal.transform.position = triefNormalStartPosition;
		gudokAudio.Stop ();
	}
	public void showUmbrella()
	{
		umbrellaHalf.SetActive (false);
		umbrella.GetComponent<SpriteRenderer> ().enabled = true;
	}
	public void umbrellaToTrief()
	{
		birds.SetActive (true);
		// Stops the siren loop and any walk or swap steps still pending.
		CancelInvoke ();
		triefKilled.GetComponent <AudioSource> ().Play ();
		FindObjectOfType<Inventory> ().removeActiveEntity ();
		Invoke ("openDoor", 2f);
	}
	public void openDoor()
	{
		doorlock.SetActive (false);
		gameObject.GetComponent<AudioSource> ().Play ();
		GameObject.Find ("Exit").GetComponent<Exit> ().openDelayed_1 ();
	}


	void Update () {
		
	}
}
