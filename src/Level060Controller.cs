/*
 * Opens a line-drawing minigame with the same move, scale and show chain as the other levels.
 * checkFinish is called by each point on touch release. Once every circle reports isCollised, it
 * enables the screen collider, plays the second magic sound, and after 1 s hides the desk and
 * opens the exit.
 */
using UnityEngine;

public class Level060Controller : MonoBehaviour {
	
	public GameObject screenCollider;
	public GameObject deskMini;
	public GameObject[] arrCircles;
	public AudioSource magicAudio;
	public AudioSource magicAudio2;
	public AudioSource clickAudio;
	public AudioSource swipeAudio;

	void Start () {
		
	}

	public void checkFinish() {
		int trueCount = 0;
		for (int i = 0; i < arrCircles.Length; i++) {
			if (arrCircles[i].GetComponent<Level060Circles>().isCollised) {
				trueCount++;
			}
		}
		
		// An empty arrCircles gives 0 == 0 and counts as finished.
		if (trueCount == arrCircles.Length) {
			screenCollider.SetActive (true);
			magicAudio2.Play ();
			Invoke ("hideDesk", 1.0f);
		}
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
		// Unlike Level059, the playable desk is this object itself, so it is activated here while
		// the mini desk is hidden.
		this.gameObject.SetActive (true);
		deskMini.SetActive (false);
	}

	private void hideDesk() {
		TweenPosition.Begin (this.gameObject, 1f, new Vector3(5, 0, 0));
		Invoke ("openDoor", 1.2f);
	}
	
	public void openDoor() {
		this.gameObject.GetComponent<AudioSource> ().Play ();
		GameObject.Find ("Exit").GetComponent<Exit> ().openDelayed_1 ();
	}
	
	void Update () {
		
	}
}
