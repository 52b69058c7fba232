/*
 * Controls the sliding-block minigame. checkFinish counts the marker colliders that report a block
 * over them. When the count reaches arrColliders.Length, it plays the magic sound, shows the ball,
 * slides the minigame to x = 6 after 3.5 s and opens the exit 1 s later. showDesk toggles the desk
 * with a swipe sound.
 */
using UnityEngine;
using System.Collections;

public class Level054Controller : MonoBehaviour 
{
	public GameObject[] arrBlocks;
	public GameObject[] arrColliders;
	public GameObject ball;
	public GameObject desk;
	public GameObject bigCollider;
	public GameObject emptySquare;
	private GameObject moveObj;
	public AudioSource magicAudio;
	public AudioSource swipeAudio;
	[HideInInspector]
	public float distance = 0.775f;
	private ArrayList randomIndexes = new ArrayList();
	private ArrayList randomPos = new ArrayList();
	// Use this for initialization
	void Start () 
	{
		// Multitouch is turned off, so only one touch is read.
		Input.multiTouchEnabled = false;
	}

	public void checkFinish()
	{
		int count = 0;
		for (int i = 0; i < arrColliders.Length; i++) 
		{
			// Markers named "empty" are never counted.
			if (arrColliders [i].name != "empty") 
			{
				if (arrColliders [i].GetComponent<Level054Colliders> ().isCollised) 
				{
					count += 1;
				}
			}
		}
		if (count == arrColliders.Length) 
		{
			magicAudio.Play ();
			ball.SetActive (true); 
			Invoke ("hideMinigame", 3.5f);
		}
	}

	private void hideMinigame()
	{
		TweenPosition.Begin (gameObject, 1, new Vector3 (6, 0, 0));
		Invoke ("openDoor", 1);
	}

	public void showDesk()
	{
		desk.SetActive (!desk.activeSelf);
		swipeAudio.Play ();
	}

	public void openDoor()
	{
		gameObject.GetComponent<AudioSource> ().Play ();
		GameObject.Find ("Exit").GetComponent<Exit> ().openDelayed_1 ();
	}
}
