/*
 * Runs a triangle swap puzzle. Two selected triangles swap places only if their z rotations are
 * equal; otherwise an error sound plays and the selection clears. After each attempt, checkFinish
 * tests every tile's isTruePos and either switches bigCollider off or slides the board away and
 * opens the exit.
 */
using UnityEngine;

public class Level044Controller : MonoBehaviour 
{
	public GameObject[] arrTriengles;
	public GameObject bigCollider;
	private GameObject activeTriengle;
	private GameObject secondTriengle;
	public AudioSource errorAudio;
	public AudioSource clickAudio;
	public AudioSource magicAudio;
	// Use this for initialization
	void Start () 
	{
		
	}
	
	public void clickToSoap(GameObject triengle)
	{
		clickAudio.Play ();
		if (activeTriengle == triengle) {
			activeTriengle.GetComponent<SpriteRenderer> ().color = Color.white;
			activeTriengle = null;
		} else {
			if (activeTriengle == null) {
				activeTriengle = triengle;
				activeTriengle.GetComponent<SpriteRenderer> ().color = new Color32 (193, 193, 193, 255);
			} else {
				// Compares the Euler z angles exactly, so only triangles with the same angle are
				// swapped.
				if (activeTriengle.transform.rotation.eulerAngles.z == triengle.transform.rotation.eulerAngles.z) {
				    bigCollider.SetActive(true);
					secondTriengle = triengle;
					secondTriengle.GetComponent<SpriteRenderer> ().color = new Color32 (193, 193, 193, 255);
					Invoke ("moveTriengle", 0.5f);
				} else {
					// When there is no swap, disableActiveObj still runs the finish check, which
					// switches bigCollider off.
					errorAudio.Play ();
					activeTriengle.GetComponent<SpriteRenderer> ().color = Color.white;
					triengle.GetComponent<SpriteRenderer> ().color = Color.white;
					disableActiveObj ();
				}
			}
		}
	}

	void moveTriengle()
	{
		Vector3 activeTrienglePos = activeTriengle.transform.position;
		TweenPosition.Begin (activeTriengle, 0.2f, secondTriengle.transform.position);
		TweenPosition.Begin (secondTriengle, 0.2f, activeTrienglePos);
		activeTriengle.GetComponent<SpriteRenderer> ().color = Color.white;
		secondTriengle.GetComponent<SpriteRenderer> ().color = Color.white;
		// 0.25 s lets the 0.2 s swap tweens end before the tiles' trigger flags are read.
		Invoke ("disableActiveObj", 0.25f);
	}

	void disableActiveObj()
	{
		activeTriengle = null;
	    checkFinish();
	}

	public void checkFinish()
	{
		int truePos = 0;
		// This counts every tile without stopping at the first wrong one.
		for (int i = 0; i < arrTriengles.Length; i++) {
			if (arrTriengles [i].GetComponent<Level044Tile> ().isTruePos) {
				truePos++;
			}
		}
		if (truePos == arrTriengles.Length) {
		    magicAudio.Play();
			Invoke ("hideMinigame", 1f);
		} else {
		    bigCollider.SetActive(false);
		}
	}

	void hideMinigame()
	{
		TweenPosition.Begin (gameObject, 1f, new Vector3(5f, 0f, 0f));
		Invoke ("openDoor", 1.2f);
	}

	public void openDoor()
	{
		GetComponent<AudioSource> ().Play ();
		GameObject.Find ("Exit").GetComponent<Exit> ().openDelayed_1 ();
	}

	void Update () {

	}
}
