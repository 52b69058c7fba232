/*
 * Runs the washing scene in steps. showClothes reveals the clothes after the basin is filled.
 * womanWithGlowes swaps the woman sprites once four items are washed and removes the active
 * inventory item. showArtifacts then hands out the zajigalka, the matches and the key one at a
 * time. clickToKey slides the scene to x = -5, and openDoor hides the lock and opens the exit.
 */
using UnityEngine;

public class Level053Controller : MonoBehaviour 
{
	public GameObject clothes;
	public GameObject basin;
	public GameObject powderPart;
	public GameObject women1;
	public GameObject women2;
	public GameObject key;
	public GameObject matches;
	public GameObject zajigalka;
	public GameObject doorlock;
	public int clothesCount;
	public AudioSource magicAudio;
	public AudioSource clickAudio;
	public AudioSource audioWaterDrop;
	public AudioSource audioWater;
	// Use this for initialization
	void Start () 
	{
	
	}

	public void showClothes()
	{
		// The clothes appear only once the basin has been filled at the shower, which turns its drag
		// off.
		if (!basin.GetComponent<DragListener> ().isTouch) 
		{
			clothes.SetActive (true);
			powderPart.SetActive (false);
			gameObject.GetComponent<ShakeListener> ().removeAfterShake = true;
			clickAudio.Play ();
		}
	}

	public void womanWithGlowes()
	{
		// Needs exactly 4; Level053Clothes raises clothesCount each time an item is washed.
		if (clothesCount == 4) 
		{
			FindObjectOfType<Inventory> ().removeActiveEntity ();
			women1.SetActive (false);
			women2.SetActive (true);
			Invoke ("showArtifacts", 0.5f);
		}
	}

	/// <summary>
	/// Each call shows the first hidden item and calls itself again 0.5 s later, so the three items
	/// appear 0.5 s apart. The key step ends the chain, turns on doorlock and brings back the first
	/// woman.
	/// </summary>
	private void showArtifacts()
	{
		if (!zajigalka.activeSelf) 
		{
			zajigalka.SetActive (true);
			TweenPosition.Begin (zajigalka, 0.3f, new Vector3(1.2f, -1.55f, 0));
			Invoke ("playClickAudio", 0.3f);
			Invoke ("showArtifacts", 0.5f);
		} 
		else if (!matches.activeSelf) 
		{
			matches.SetActive (true);
			TweenPosition.Begin (matches, 0.3f, new Vector3(-1.2f, -1.55f, 0));
			Invoke ("playClickAudio", 0.3f);
			Invoke ("showArtifacts", 0.5f);

		} 
		else if (!key.activeSelf) 
		{
			key.SetActive (true);
			TweenPosition.Begin (key, 0.3f, new Vector3(-1.85f, -1.55f, 0));
			Invoke ("showWomanStart", 0.5f);
			Invoke ("playClickAudio", 0.3f);
			doorlock.SetActive (true);
		}
	}

	private void playClickAudio()
	{
		clickAudio.Play ();
	}

	private void showWomanStart()
	{
		women1.SetActive (true);
		women2.SetActive (false);
	}

	public void clickToKey()
	{
		Invoke ("hideWoman", 0.5f);
	}

	private void hideWoman()
	{
		TweenPosition.Begin (gameObject, 1, new Vector3 (-5, 0, 0));
		magicAudio.Play ();
	}

	public void openDoor()
	{
		doorlock.SetActive (false);
		gameObject.GetComponent<AudioSource> ().Play ();
		GameObject.Find ("Exit").GetComponent<Exit> ().openDelayed_1 ();
	}

	// Update is called once per frame
	void Update () 
	{
	
	}
}
