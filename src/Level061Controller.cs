/*
 * Controls a plate-matching minigame. Plate swipes call enableBottomColliders, which makes every
 * plate solid and non-kinematic so physics drops it. After timeToBottom, enableTriggers turns the
 * plates back into kinematic triggers and has each briefly enable its match-checking collider.
 * checkFinish deactivates deleted plates. Once all are deleted, it plays the magic sound, slides
 * the minigame away and opens the exit.
 */
using UnityEngine;

public class Level061Controller : MonoBehaviour {
	
	public GameObject bigCollider;
	public GameObject deskMini;
	public GameObject[] arrPlates;
	public float timeToBottom;
	public AudioSource magicAudio;
	public AudioSource swipeAudio;
	public AudioSource audioDrop;
	public AudioSource clickAudio;

	void Start () {
		
	}

	public void scaleMinigame() {
		clickAudio.Play ();
		TweenPosition.Begin (deskMini, 0.2f, new Vector3(0, 1f, deskMini.transform.position.z));
		Invoke ("scaleDesk2", 0.17f);
	}
	
	private void scaleDesk2() {
		TweenScale.Begin (deskMini, 0.3f, new Vector3(1, 1, 1));
		Invoke ("showDesk", 0.29f);
		swipeAudio.Play ();
	}
	
	private void showDesk() {
		this.gameObject.SetActive (true);
		deskMini.SetActive (false);
	}

	public void enableBottomColliders() {
		for (int i = 0; i < arrPlates.Length; i++) {
			arrPlates[i].GetComponent<BoxCollider2D>().isTrigger = false;
		}
		
		// Triggers are switched off before the bodies go non-kinematic, so the plates fall as
		// solid bodies that stack.
		for (int i = 0; i < arrPlates.Length; i++) {
			arrPlates[i].GetComponent<Rigidbody2D>().isKinematic = false;
		}

		// Each call schedules its own enableTriggers, so calls close together freeze the plates
		// more than once.
		Invoke ("enableTriggers", timeToBottom);
	}

	private void enableTriggers() {
		for (int i = 0; i < arrPlates.Length; i++) {
			arrPlates[i].GetComponent<Rigidbody2D>().isKinematic = true;
		}

		for (int i = 0; i < arrPlates.Length; i++) {
			arrPlates[i].GetComponent<BoxCollider2D>().isTrigger = true;
		}

		for (int i = 0; i < arrPlates.Length; i++) {
			arrPlates[i].GetComponent<Level061Plate>().enableCollider();
		}
	}

	public void checkFinish() {
		int deletedCount = 0;
		for (int i = 0; i < arrPlates.Length; i++) {
			if (arrPlates[i].GetComponent<Level061Plate>().isDeleted) {
				// Deleted plates are deactivated here even when the level is not yet finished.
				arrPlates[i].SetActive(false);
				deletedCount++;
			}
		}

		// An empty arrPlates counts as finished.
		if (deletedCount == arrPlates.Length) {
			magicAudio.Play();
			Invoke ("hideMinigame", 1.0f);
		}
	}

	private void hideMinigame() {
		// Slides to x 6 over 1 s; openDoor fires as the slide ends.
		TweenPosition.Begin (this.gameObject, 1.0f, new Vector3(6, 0, 0));
		Invoke ("openDoor", 1.0f);
	}
	
	public void openDoor() {
		this.gameObject.GetComponent<AudioSource> ().Play ();
		GameObject.Find ("Exit").GetComponent<Exit> ().openDelayed_1 ();
	}

	void Update () {
		
	}
}
