/*
 * Holds the coin list and sounds for the coin-sliding minigame, and flips the isSwipe lock on
 * every coin, which the coins request before and after each move. Finishing slides the minigame 5
 * units right; 1.2 s later it hides blackPoint, plays this object's AudioSource and calls
 * Exit.openDelayed_1.
 */
using UnityEngine;

public class Level019Controller : MonoBehaviour {
	public GameObject[] arrCoins;
	public GameObject minigame;
	public GameObject blackPoint;
	public AudioSource magicAudio;
	public AudioSource swipeAudio;
	public AudioSource click;
	void Start () {
		
	}
	public void disableCoinColliders()
	{
		swipeAudio.Play ();
		// Each entry in arrCoins must carry a Level019Coin component.
		for(int i =0 ;i<arrCoins.Length;i++)
		{
			arrCoins [i].GetComponent<Level019Coin> ().isSwipe = true;
		}
	}
	public void scaleMinigame(GameObject minigameButton)
	{
		swipeAudio.Play ();
		// Tweens this controller's own object to world x,y = 0, keeping its z, and to scale 1,
		// then hides the button that was passed in.
		TweenPosition.Begin (gameObject,0.2f,new Vector3(0,0,gameObject.transform.position.z));
		TweenScale.Begin (gameObject, 0.2f, new Vector3(1,1,1));
		minigameButton.SetActive (false);
	}
	public void enableCoinColliders()
	{
		
		for(int i =0 ;i<arrCoins.Length;i++)
		{
			arrCoins [i].GetComponent<Level019Coin> ().isSwipe = false;
		}
	}
	public void hideMinigame()
	{
		TweenPosition.Begin (minigame, 1f, minigame.transform.position + new Vector3(5f,0,0));
		Invoke ("openDoor", 1.2f);
	}
	public void openDoor()
	{
		blackPoint.SetActive (false);
		gameObject.GetComponent<AudioSource> ().Play ();
		GameObject.Find ("Exit").GetComponent<Exit> ().openDelayed_1 ();
	}


	void Update () {
		
	}
}
