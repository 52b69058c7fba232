/*
 * Runs a colour-memory lock. clickToButton clears any earlier entry and starts a chain in which
 * fireLamps lights one lamp per call and schedules itself again every 1.5 seconds. passIndex
 * counts the steps, and previosLamp holds the lamp to switch off on the next call. After every
 * colour has been shown, the squares' colliders are enabled. onSquareClick then appends each
 * clicked colour to currentPass and checks it as a prefix of password. A full match sets isFinish
 * and calls openDoor a second later.
 */
using UnityEngine;

public class Level006Controller : MonoBehaviour
{
	public GameObject[] arrLamps;
	public GameObject[] arrSquares;

	private int passIndex;
	public AudioSource errorAudio;
	public AudioSource magicAudio;
	public AudioSource beepAudio;
	public AudioSource clickAudio;

	private GameObject previosLamp;
	/// <summary>
	/// Lamps and squares are matched to these entries with Contains on their names. Joined in
	/// order, the entries spell password.
	/// </summary>
	private string[] lampSequence = { "green", "purple", "light_bl", "yellow", "red", "blue" };
	private string password = "greenpurplelight_blyellowredblue";
	private string currentPass  = string.Empty;
	private bool isFinish;

	private void Start ()
	{
	}

	public void fireLamps ()
	{
		// On the call after the sixth lamp, passIndex equals lampSequence.Length. The method then
		// unlocks the squares and stops, instead of reading past the array.
		if (passIndex > 0) {
			previosLamp.SetActive (false);
			if (passIndex == lampSequence.Length) {
				for (int i = 0; i < arrSquares.Length; i++) {
					arrSquares [i].GetComponent<BoxCollider2D> ().enabled = true;
				}
				return;
			}	
		}

		for (int i = 0; i < arrLamps.Length; i++) {

			if (arrLamps [i].name.Contains (lampSequence [passIndex])) {
				arrLamps [i].transform.Find ("LightTopGrey").gameObject.SetActive (true);
				previosLamp = arrLamps [i].transform.Find ("LightTopGrey").gameObject;
				beepAudio.Play ();
				Invoke ("fireLamps", 1.5f);
				passIndex++;
				break;
			}
		}
	}

	public void clickToButton ()
	{
		if (isFinish) {
			return;
		}
		// Cancels a sequence still playing so two Invoke chains never run at once, and puts out its
		// lit lamp.
		CancelInvoke ();
		if (previosLamp != null) {
			previosLamp.SetActive (false);
		}
		for (int i = 0; i < arrSquares.Length; i++) {
			arrSquares [i].GetComponent<BoxCollider2D> ().enabled = false;
			arrSquares [i].transform.Find ("light").gameObject.SetActive (false);
		}
		clickAudio.Play ();
		currentPass = string.Empty;
		passIndex = 0;
		Invoke ("fireLamps", 0.5f);
	}

	public void onSquareClick (GameObject go)
	{
		if (isFinish) {
			return;
		}
		clickAudio.Play ();
		for (int i = 0; i < lampSequence.Length; i++) {

			if (go.name.Contains (lampSequence [i])) {
				currentPass += lampSequence [i];
				break;
			}
		}

		// For example, after two correct clicks currentPass is "greenpurple", which is compared
		// with the first 11 characters of password. A mismatch clears the entry and every square
		// light.
		if (password.Substring (0, currentPass.Length) != currentPass) {
			errorAudio.Play ();
			currentPass = string.Empty;

			for (int i = 0; i < arrSquares.Length; i++) {
				arrSquares [i].transform.Find ("light").gameObject.SetActive (false);
			}

			passIndex = 0;

			return;
		}

		go.transform.Find ("light").gameObject.SetActive (true);

		if (password == currentPass) {
			magicAudio.Play ();
			isFinish = true;
			Invoke ("openDoor", 1f);
		}
	}

	public void openDoor(){
		for (int i = 0; i < arrSquares.Length; i++) {
			arrSquares [i].transform.Find ("light").gameObject.SetActive (false);
		}
		gameObject.GetComponent<AudioSource> ().Play ();
		GameObject.Find ("Exit").GetComponent<Exit> ().openDelayed_1 ();
	}

    private void Update()
    {
	    }
	}
