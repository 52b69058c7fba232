/*
 * Runs a level where the glove reveals paper in the WC and the plunger then clears the WC water,
 * enabling the towel. The minigame opens only after isWcEmpty is set. The taps toggle as in
 * Level002Controller but start closed. Paper in the basin with running water shrinks after 0.4 s
 * and makes the key pickable. Clicking the key hides the minigame 1 s later.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class Level004Controller : MonoBehaviour {

	public GameObject paper;
	public GameObject waterFromWc;
	public GameObject waterFromKrane;
	public GameObject paperInRakovina;
	public GameObject minigame;
	public GameObject towel;
	public GameObject key;

	public GameObject doorlock;

	/// <summary>
	/// Both flags start false, so the first click on each tap shows its open sprite.
	/// </summary>
	private bool isHotCraneOpen;
	private bool isColCraneOpen;
	/// <summary>
	/// This is set to true by Level004Polotence once the puddle is mopped.
	/// </summary>
	public bool isWcEmpty ;

	public Sprite craneHotOpen;
	public Sprite craneHotClose;
	public Sprite craneColClose;
	public Sprite craneColdOpen;
	public AudioSource hideWaterAudio;
	public AudioSource clickAudio;

	// Use this for initialization
	void Start () {
		
	}

	public void gloveToWc () {
		paper.SetActive (true);
	}

	public void vantuzToWc () {
		// The plunger does nothing until the glove has revealed the paper.
		if (paper.activeSelf) {
			waterFromWc.SetActive (false);
			FindObjectOfType<Inventory> ().removeActiveEntity ();
			hideWaterAudio.Play();
			// The towel's collider is enabled only here.
			towel.GetComponent<BoxCollider2D> ().enabled = true;
		}
	}

	public void openCloseCrane (GameObject crane) {
		clickAudio.Play ();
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

		if (!isHotCraneOpen && !isColCraneOpen) {
			waterFromKrane.SetActive (false);	
		} else {
			waterFromKrane.SetActive (true);
		}

		// Every tap click while paper is in the basin schedules scalePaper, even one that closes
		// the last tap.
		if (paperInRakovina.activeSelf) {
			Invoke ("scalePaper", 0.4f);	
		}
	}

	public void paperToRakovina () {
		paperInRakovina.SetActive (true);
		key.SetActive (true);

		// Paper dropped with both taps closed waits for a later tap click to start shrinking.
		if (waterFromKrane.activeSelf) {
			Invoke ("scalePaper", 0.4f);	
		}
	}

	private void scalePaper () {
		TweenScale.Begin (paperInRakovina, 1f, Vector3.zero);
		// The key becomes pickable only when the paper starts shrinking.
		key.GetComponent<Entity> ().clickToPickUpTurnOn ();
	}

	public void clickToPaper () {
		paper.GetComponent<Animator> ().enabled = false;
	}

	public void hideMinigame () {
		minigame.SetActive (false);
		clickAudio.Play ();
	}

	public void showMinigame () {
		if (isWcEmpty) {
			minigame.SetActive (true);	
			clickAudio.Play ();
		}
	}

	public void clickToKey () {
		Invoke ("hideMinigame", 1f);
	}

	public void openDoor () {
		doorlock.SetActive (false);
		gameObject.GetComponent<AudioSource> ().Play ();
		GameObject.Find ("Exit").GetComponent<Exit> ().openDelayed_1 ();
	}

	// Update is called once per frame
	void Update () {
		
	}
}
