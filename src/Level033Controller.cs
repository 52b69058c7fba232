/*
 * Holds the line puzzle's shared state: rombs add their numbers to totallSqareCount, and the
 * puzzle is won when activatedSqare matches it. Winning turns on touchOffCollider, plays a sound
 * and opens the exit; 2 s later the desk shrinks away and every line is hidden. openMiniGame
 * redraws all lines after 0.5 s and turns touchOffCollider off.
 */
using UnityEngine;

public class Level033Controller : MonoBehaviour {



	public GameObject[] arrRombs;
	public float sqareSize = 0.84f;
	public Level033Collider lineCollider;
	public LineRenderer lineRender;
	public Level033Romb activeRomb;
	public AudioSource activateSqareAudio;
	public AudioSource deactivateSqareAudio;
	public int activatedSqare;
	public int totallSqareCount;
	public GameObject desk;
	public GameObject touchOffCollider;

	// Use this for initialization
	void Start () {
		// Single touch only, so one pointer drives the probe.
		Input.multiTouchEnabled = false;
		sqareSize = 0.84f;
	}	

	public void checkFinish () {
		if (totallSqareCount == activatedSqare) {
			Invoke ("hideMiniGame", 2f);
			touchOffCollider.SetActive(true);
			gameObject.GetComponent<AudioSource>().Play();
			GameObject.Find("Exit").GetComponent<Exit>().openDelayed_2();
		}
	}

	void hideMiniGame () {
		TweenScale.Begin (desk, 0.5f, new Vector3(0f, 0f, 0f));
		TweenPosition.Begin (desk, 0.5f, desk.transform.position + new Vector3(0f, 1f, 0f));
		for (int i = 0; i < arrRombs.Length; i++) {
			arrRombs[i].GetComponent<Level033Romb>().deleteAllLineRenderer();
		}
	}

	public void updateAllLineRenderer () {

		for (int i = 0; i < arrRombs.Length; i++) {
			arrRombs[i].GetComponent<Level033Romb>().updateAllLineRenderer();
			touchOffCollider.SetActive(false);
		}
	}

	public void openMiniGame () {

		Invoke ("updateAllLineRenderer", 0.5f);
	}



}
