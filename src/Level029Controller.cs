/*
 * Ends the piece puzzle once every Level029Piece reports isPieceToPos, then runs a timed chain
 * through Invoke. After 0.3 s the magic sound plays, 1 s later the minigame slides 5 units right
 * over 1 s, and 2 s after that the door sound plays and the exit opens.
 */
using UnityEngine;

public class Level029Controller : MonoBehaviour {


	public GameObject[] pieces;
	public GameObject arrow;
	public GameObject picture;
	public GameObject minigame;
	public AudioSource magicAudio;
	public AudioSource clickAudio;

	// Use this for initialization
	void Start () {
	
	}

	public void disablePieces (GameObject go) {
		for (int i = 0; i < pieces.Length; i++) {
			// Pieces are told apart by name, so only those whose name differs from the touched one
			// lose isTouchDown.
			if (go.name != pieces [i].name) {
				pieces [i].GetComponent<Level029Piece> ().isTouchDown = false;
			}
		}
	}

	public void checkFinish () {
		int toPosCount = 0;
		for (int i = 0; i < pieces.Length; i++) {
			if (pieces [i].GetComponent<Level029Piece> ().isPieceToPos) {
				toPosCount++;
			}
		}
		// With an empty pieces array both counts are 0, so the finish runs at once.
		if (toPosCount == pieces.Length) {
			picture.SetActive (true);
			Invoke ("playMagicAudio", 0.3f);
		}
	}

	void playMagicAudio () {
		magicAudio.Play ();
		Invoke ("hideMinigame", 1f);
	}

	void hideMinigame () {
		TweenPosition.Begin (minigame, 1f, new Vector3 (minigame.transform.position.x + 5f, minigame.transform.position.y, minigame.transform.position.z));
		Invoke ("openDoor", 2f);
	}

	public void openDoor () {
		gameObject.GetComponent<AudioSource>().Play();
		GameObject.Find("Exit").GetComponent<Exit>().openDelayed_1();
	}

	// Update is called once per frame
	void Update () {
	
	}
}
