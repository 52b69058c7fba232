/*
 * Runs this level's bathroom puzzle. Two taps toggle between open and closed, and the tap stream
 * shows while at least one of them is open. A valve shuts off the shower water on its third turn.
 * The plunger drains the basin, but only after both taps are closed. The controller also opens the
 * exit. Click sounds play only while waterBottom sits below y = -2.74.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class Level002Controller : MonoBehaviour {

	public GameObject minigame;
	public GameObject waterFromCrane; 
	public GameObject waterInRakovina;
	public GameObject waterFromDush;
	public GameObject waterFromRakovinaInBottom;
	public GameObject doorlock;
	public GameObject waterBottom;

	public Sprite craneHotOpen;
	public Sprite craneHotClose;
	public Sprite craneColClose;
	public Sprite craneColdOpen;
	public AudioSource waterAudio;

	public AudioSource clickAudio;
  	private int kranRotateCount;


	// Use this for initialization
	void Start () {

	}

	public void showMinigame () {
		minigame.SetActive (true);
	}

	public void hideMinigame () {
		minigame.SetActive (false);
	}

	public void playClick () {
		// This uses waterBottom's world y. At -2.5 the click is silent, and at -2.8 it plays.
		if (waterBottom.transform.position.y < -2.74) {
			clickAudio.Play ();
		}
	}

	/// <summary>
	/// Both taps start open, so the first click on each one shows its closed sprite and clears its
	/// flag.
	/// </summary>
	private bool isHotCraneOpen = true;
	private bool isColCraneOpen = true;

	public void openCloseCrane (GameObject crane) {
		// Any object whose name contains "Hot" counts as the hot tap. Every other object passed in
		// is treated as the cold tap.
		if (crane.name.Contains ("Hot")) {
			if (!isHotCraneOpen) {
				crane.GetComponent<SpriteRenderer> ().sprite = craneHotOpen;
			} else {
				crane.GetComponent<SpriteRenderer> ().sprite = craneHotClose;
			}
			isHotCraneOpen = !isHotCraneOpen;
		} else {
			if (!isColCraneOpen) {
				crane.GetComponent<SpriteRenderer> ().sprite = craneColdOpen;
			} else {
				crane.GetComponent<SpriteRenderer> ().sprite = craneColClose;
			}
			isColCraneOpen = !isColCraneOpen;
		}

		// The stream hides only when both flags are false. One open tap keeps it visible.
		if (!isHotCraneOpen && !isColCraneOpen) {
			waterFromCrane.SetActive (false);	
		} else {
			waterFromCrane.SetActive (true);
		}
	}

	public void clickToKran (GameObject kran) {
		// Each click turns the valve 40 degrees from its current z angle over 0.5 s. A click made
		// mid-tween starts from the partly turned angle.
		TweenRotation.Begin (kran, 0.5f, Quaternion.Euler (new Vector3 (0, 0, kran.transform.rotation.eulerAngles.z - 40)));
		kran.GetComponent<AudioSource> ().Play ();
		kranRotateCount++;
      	// The 0.5 s delay matches the turn tween. Disabling the collider stops any further clicks
      	// from counting.
      	if (kranRotateCount == 3) {
      		Invoke ("disableDushWater", 0.5f);
      		kran.GetComponent<BoxCollider2D> ().enabled = false;
      	}
	}

	private void disableDushWater () {
		waterFromDush.SetActive (false);
	}

	public void plungerToRakovina () {
		// This does nothing while either tap is open. Otherwise the basin water shrinks and slides
		// to (-0.4, -1.8) over 2 s, and the minigame closes 0.2 s after that tween ends.
		if (!isHotCraneOpen && !isColCraneOpen) {
			waterFromRakovinaInBottom.SetActive (false);
			TweenScale.Begin (waterInRakovina, 2f, Vector3.zero);
			TweenPosition.Begin (waterInRakovina, 2f, new Vector3 (-0.4f, -1.8f, waterInRakovina.transform.position.z));
			FindObjectOfType<Inventory> ().removeActiveEntity ();
			waterAudio.Play();
			Invoke ("hideMinigame", 2.2f);	
		}
	}

	public void openDoor () {
		doorlock.SetActive (false);
		gameObject.GetComponent<AudioSource> ().Play ();
		// This needs a scene object named "Exit" that carries an Exit component.
		GameObject.Find ("Exit").GetComponent<Exit> ().openDelayed_1 ();
	}



	// Update is called once per frame
	void Update () {
		
	}

}
