/*
 * Runs a dress-up round. Half a second after start it shows one randomly chosen dialog object.
 * Level069Objects removes that entry when the matching item is delivered and then calls showObject
 * again. Once the list is empty, playMagic plays a sound, hides the man 0.5 s later and opens the
 * exit 0.5 s after that.
 */
using System.Collections.Generic;
using UnityEngine;

public class Level069Controller : MonoBehaviour {

	public GameObject headFet;
	public GameObject headScarf;
	public GameObject trostHand;

	public GameObject fetHatInDialog;
	public GameObject scarfInDialog;
	public GameObject trostinDialog;

	public List<GameObject> arrObjInDialog = new List<GameObject>();

	public GameObject man;

	public AudioSource magicAudio;
	public AudioSource clickAudio;

	/// <summary>
	/// Position in arrObjInDialog of the dialog object now shown; Level069Objects uses it to remove
	/// that entry.
	/// </summary>
	public int index;

	// Use this for initialization
	void Start () {
		Invoke ("showObject", 0.5f);
	}

	public void showObject()
	{
		// The integer overload excludes the upper bound, so with 3 objects index is 0, 1 or 2.
		index = Random.Range (0, arrObjInDialog.Count);
		arrObjInDialog [index].SetActive (true);
	}

	public void playMagic()
	{
		magicAudio.Play ();
		Invoke ("hideMan", 0.5f);
	}

	void hideMan()
	{
		man.SetActive (false);
		Invoke ("openDoor", 0.5f);
	}

	public void openDoor(){
		GetComponent<AudioSource> ().Play ();
		GameObject.Find ("Exit").GetComponent<Exit> ().openDelayed_1();
	}

	// Update is called once per frame
	void Update () {
		
	}
}
