/*
 * Holds shared state and the ending for a line-connecting puzzle. Level095Point instances read and
 * write isActivated, touchCount, startClickedObj and arrActivePoints, and call checkFinish once
 * the loop is closed. checkFinish plays a sound and disables mainColider, then slides the board to
 * x = 5 after a second and opens the exit 1.2 s later.
 */
using UnityEngine;
using System.Collections.Generic;

public class Level095Controller : MonoBehaviour {

	public GameObject screenCollider;
	public GameObject[] arrCircles;
	public List<GameObject> arrActivePoints = new List<GameObject>();
	public AudioSource magicAudio;
	public AudioSource magicAudio2;
	public AudioSource clickAudio;
	public GameObject startClickedObj;
	public GameObject dontClickColider;
	public bool isActivated;
	public GameObject mainColider;
	public int touchCount;
	// Use this for initialization
	void Start () {
	
	}

	public void checkFinish(){
		magicAudio.Play ();
		Invoke ("hideDesk", 1);
		mainColider.SetActive (false);
	}

	private void hideDesk()
	{
		TweenPosition.Begin (gameObject, 1f, new Vector3 (5, 0, 0));
		Invoke ("openDoor", 1.2f);
	}
	
	public void openDoor()
	{
		gameObject.GetComponent<AudioSource> ().Play ();
		GameObject.Find ("Exit").GetComponent<Exit> ().openDelayed_1 ();
	}

	public void updatePointsInStart()
	{
		// After one second, updatePoints collapses every circle's line to zero length and only
		// then disables dontClickColider.
		Invoke ("updatePoints", 1f);
	}

	private void updatePoints()
	{
		for (int i = 0; i < arrCircles.Length; i++) {
			arrCircles[i].GetComponent<Level095Point>().updateLine();
		}
		dontClickColider.SetActive (false);
	}
	// Update is called once per frame
	void Update () {
	
	}
}
