/*
 * Runs a three-round memory game, with the first round starting 2 seconds after Start. step1
 * lights a random square and adds its name to sequence. disableRenderer turns that square off and
 * calls step1 again 0.5 seconds later. This repeats until the round's count (4, 6, then 8 squares)
 * is reached, and then the colliders are enabled. clickToSquare checks the clicked names as a
 * prefix of sequence. A mistake turns every light red and restarts at round one. A full match
 * turns that round's light green and starts the next round, or opens the exit after round three.
 */
using UnityEngine;
using System.Collections;

public class Level010Controller : MonoBehaviour
{
	public AudioSource beepAudio;
	public AudioSource errorAudio;
	public AudioSource magicAudio;
	public GameObject[] arrSquare;
	public GameObject[] arrLights;


	private int stepNumber;
	private int squareCount;
	private int rand;
	public string sequence;
	public string currentSequence;

	private int step1Count = 4;
	private int step2Count = 6;
	private int step3Count = 8;
	private ArrayList randoms = new ArrayList ();


	private void Start () 
	{
		Invoke ("step1", 2f);
		stepNumber = 1;
	}

	private void step1 ()
	{
		if (stepNumber == 1 && squareCount == step1Count || stepNumber == 2 && squareCount == step2Count || stepNumber ==3 && squareCount == step3Count) {

			enableCollider ();

		} else {
			randoms.Add (getRandom ());
			squareCount++;
			arrSquare [rand].GetComponent<SpriteRenderer> ().enabled = true;
			beepAudio.Play ();
			sequence += arrSquare [rand].name;
			Invoke ("disableRenderer", 1f);
		}

	}

	/// <summary>
	/// The draw repeats while its index is already in randoms, so no square repeats within a round.
	/// The recursive call overwrites the field rand, and that field is what gets returned.
	/// </summary>
	private int getRandom ()
	{
		rand = Random.Range (0, arrSquare.Length);
		if (randoms.Contains (rand)) {
			getRandom ();
		}
		return rand;
	}

	private void disableRenderer ()
	{
		arrSquare [rand].GetComponent<SpriteRenderer> ().enabled = false;
		Invoke ("step1", 0.5f);
	}

	public void enableCollider ()
	{
		for (int i = 0; i < arrSquare.Length; i++) {
			arrSquare [i].GetComponent<PolygonCollider2D> ().enabled = true;
		}
	}

	public void disableCollider()
	{
		for (int i = 0; i < arrSquare.Length; i++) {
			arrSquare [i].GetComponent<PolygonCollider2D> ().enabled = false;
		}
	}

	public void clickToSquare (GameObject square)
	{
		square.GetComponent<SpriteRenderer> ().enabled = true;
		currentSequence += square.name;
		beepAudio.Play ();

		if (sequence.Substring (0, currentSequence.Length) != currentSequence) {
			stepNumber = 1;
			squareCount = 0;
			for (int i = 0; i < arrLights.Length; i++) {
				arrLights [i].GetComponent<SpriteRenderer> ().color = Color.red;

			}
			for (int i = 0; i < arrSquare.Length; i++) {

				arrSquare [i].GetComponent<SpriteRenderer> ().enabled = false;
			}
			errorAudio.Play ();
			currentSequence = string.Empty;
			sequence = string.Empty;
			squareCount = 0;
			randoms.Clear ();
			Invoke ("step1", 1f);
			disableCollider();
			return;
		}

		if (currentSequence == sequence) {
			// stepNumber runs from 1 to 3, so this indexes arrLights 0 to 2.
			arrLights [stepNumber - 1].GetComponent<SpriteRenderer> ().color = Color.green;
			currentSequence = string.Empty;
			randoms.Clear ();
			sequence = string.Empty;
			squareCount = 0;
			disableCollider ();
			magicAudio.Play ();
			Invoke ("disableAllRenderers", 1f);
			if (stepNumber == 3) {
				openDoor ();
			} else {
				stepNumber++;
				Invoke ("step1", 1.5f);
			}

		}
			
	}

	private void disableAllRenderers ()
	{
		for (int i = 0; i < arrSquare.Length; i++) {
			arrSquare [i].GetComponent<SpriteRenderer> ().enabled = false;
		}
	}

	public void openDoor ()
	{
		gameObject.GetComponent<AudioSource> ().Play ();
		GameObject.Find ("Exit").GetComponent<Exit> ().openDelayed_1 ();
	}

	private void Update () 
	{

	}
}
