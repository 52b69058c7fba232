/*
 * Ends a placement puzzle once every detail reports isCollisedWithDesk. bigCollider then turns on,
 * the magic sound plays, the board slides to x = 5 and the exit opens. checkFinish is public and
 * not called within this class, and touchAudioPlay lets other objects play the touch sound.
 */
using UnityEngine;

public class Level045Controller : MonoBehaviour {

	public GameObject[] details;
	public GameObject bigCollider;
	public AudioSource clickAudio;
	public AudioSource magicAudio;
	public AudioSource touchAudio;
	// Use this for initialization
	void Start () {
		Input.multiTouchEnabled = false;
	}

	public void checkFinish()
	{
		int collisedDetails = 0;
		for (int i = 0; i < details.Length; i++) {
			if (details [i].GetComponent<Level045Detail> ().isCollisedWithDesk) {
				collisedDetails++;
			}
		}
		if (collisedDetails == details.Length) {
		    bigCollider.SetActive(true);
			Invoke ("hideDesk", 0.8f);
			magicAudio.Play ();
		}

	}


	void hideDesk()
	{
		TweenPosition.Begin (gameObject, 1f, new Vector3(5f, 0f, 0f));
		Invoke ("openDoor", 1.2f);
	}

	public void openDoor()
	{
		GetComponent<AudioSource> ().Play ();
		GameObject.Find ("Exit").GetComponent<Exit> ().openDelayed_1 ();
	}

	// Update is called once per frame
	void Update () {
	
	}

	public void touchAudioPlay()
	{
		touchAudio.Play ();
	}
}
