/*
 * Runs an image-swap minigame with the same open chain as the other levels. Each image calls
 * checkFinish after a drop settles, and it counts images with isTruePos. When all are set, it
 * turns on the screen collider and plays the magic sound. After 1 s it slides the desk right, and
 * after 1.2 s more it opens the exit.
 */
using UnityEngine;

public class Level067Controller : MonoBehaviour {
	
	public GameObject screenCollider;
	public GameObject deskMini;
	public GameObject[] arrImages;
	public AudioSource magicAudio;
	public AudioSource clickAudio;
	public AudioSource swipeAudio;
	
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
	
	public void checkFinish() {
		int trueCount = 0;
		for (int i = 0; i < arrImages.Length; i++) {
			if (arrImages[i].GetComponent<Level067Image>().isTruePos) {
				trueCount++;
			}
		}
		
		// An empty arrImages counts as finished.
		if (trueCount == arrImages.Length) {
			// The image turns the screen collider off just before calling here, so on success it
			// is switched back on and stays on.
			screenCollider.SetActive (true);
			magicAudio.Play ();
			Invoke ("hideDesk", 1.0f);
		}
	}
	
	private void hideDesk() {
		TweenPosition.Begin (this.gameObject, 1.0f, new Vector3(5, 0, 0));
		Invoke ("openDoor", 1.2f);
	}
	
	public void openDoor() {
		this.gameObject.GetComponent<AudioSource> ().Play ();
		GameObject.Find ("Exit").GetComponent<Exit> ().openDelayed_1 ();
	}
	
	void Update () {
		
	}
}
