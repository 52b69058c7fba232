/*
 * Ends the rock puzzle once every Level052Rock sits on a cell whose ring color matches it. It then
 * shows the big collider, plays the magic sound, slides itself to x = 5 after 0.6 s and opens the
 * exit 1.2 s after that.
 */
using UnityEngine;

public class Level052Controller : MonoBehaviour 
{
	public GameObject bigCollider;
	public GameObject[] arrRocks;
	public AudioSource magicAudio;
	public AudioSource clickAudio;
	// Use this for initialization
	void Start () 
	{
	
	}

	public void checkFinish()
	{
		int count = 0;
		for (int i = 0; i < arrRocks.Length; i++) 
		{
			if (arrRocks [i].GetComponent<Level052Rock> ().isTrueColor) 
			{
				count++;
			}
		}
		if (count == arrRocks.Length) 
		{
			bigCollider.SetActive (true);
			Invoke ("hideDesk", 0.6f);
			magicAudio.Play ();
		}

	}

	private void hideDesk()
	{
		TweenPosition.Begin (gameObject, 1, new Vector3 (5, 0, 0));
		Invoke ("openDoor", 1.2f);
	}

	public void openDoor()
	{
		gameObject.GetComponent<AudioSource> ().Play ();
		GameObject.Find ("Exit").GetComponent<Exit> ().openDelayed_1 ();
	}
	// Update is called once per frame
	void Update () 
	{
		
	}
}
