/*
 * Runs a chain of item actions through timed invokes. The cup goes into the cooler, and a click
 * then shows water for 1 s and re-enables the cup's collider. The cup goes onto the flower, hides
 * after 1.5 s, the flower grows over 3 s starting 1.5 s later, and 2.5 s after that the animators
 * stop and the card's collider turns on. The card opens a grid minigame whose squares call
 * checkFinish; once it is solved, the minigame hides after 1.5 s and the door opens 1 s later.
 */
using UnityEngine;

public class Level021Controller : MonoBehaviour 
{
	public GameObject cupInCooler;
	public GameObject waterInCooler;
	public GameObject cupInFlower;
	public GameObject flower;
	public GameObject vint;
	public GameObject beidj;
	public GameObject card;
	public GameObject minigameOnPC;
	public GameObject minigame;
	public GameObject[] arrSquare; 
	public AudioSource magicAudio;
	/// <summary>
	/// Counted once in Start as the number of squares flagged сellEmpty.
	/// </summary>
	private int openCells;
	/// <summary>
	/// Set once the grid is solved, after which showMinigame no longer reopens it.
	/// </summary>
	private bool isFinish;
	void Start () 
	{
		for (int i = 0; i < arrSquare.Length; i++) {
			if (arrSquare [i].GetComponent<Level021Square> ().сellEmpty)
				openCells++;
		}
	}
	public void cupToCooler()
	{
		cupInCooler.SetActive (true);
	}
	public void clickToCooler()
	{
		if (cupInCooler.activeSelf) {
			waterInCooler.SetActive (true);
			Invoke ("hideWaterFromCooler", 1f);
		}
	}
	void hideWaterFromCooler()
	{
		waterInCooler.SetActive (false);
		cupInCooler.GetComponent<BoxCollider2D> ().enabled = true;
	}
	public void cupToFlower()
	{
		cupInFlower.SetActive (true);
		Invoke ("hideCupInFlower", 1.5f);
	}
	void hideCupInFlower()
	{
		cupInFlower.SetActive (false);
		Invoke ("flowerRost", 1.5f);
	}
	void flowerRost()
	{
		TweenScale.Begin(flower,3f,Vector3.one);
		Invoke ("stopVint", 2.5f);
	}
	void stopVint()
	{
		vint.GetComponent<Animator> ().enabled = false;
		beidj.GetComponent<Animator> ().enabled = false;
		card.GetComponent<BoxCollider2D> ().enabled = true;
		beidj.transform.localScale = Vector3.one;
	}
	public void cardToPC()
	{
		minigameOnPC.SetActive (true);
	}
	/// <summary>
	/// Counts open non-empty cells; any open empty cell ends the check. For example, with 9 cells and
	/// 3 flagged empty, it finishes only when the 6 non-empty cells are open and no empty cell is.
	/// </summary>
	public void checkFinish()
	{
		int countOfOpenEmptyCell = 0;
		for (int i = 0; i < arrSquare.Length; i++) {
			if (arrSquare [i].GetComponent<Level021Square> ().isCellOpen && arrSquare [i].GetComponent<Level021Square> ().сellEmpty)
				return;
			else if (arrSquare [i].GetComponent<Level021Square> ().isCellOpen && !arrSquare [i].GetComponent<Level021Square> ().сellEmpty)
				countOfOpenEmptyCell++;
		}
		if (countOfOpenEmptyCell == arrSquare.Length - openCells)
		{
			// Disabling every square's collider ignores all further touches after success.
			for (int i = 0; i < arrSquare.Length; i++)
				arrSquare [i].GetComponent<BoxCollider2D>().enabled = false;
			magicAudio.Play ();
			Invoke ("hideMinigame", 1.5f);
			isFinish = true;
		}
	}
	public void showMinigame()
	{
		if (!isFinish)
			minigame.SetActive (true);
	}
	public void closeMinigame()
	{
		minigame.SetActive (false);
	}
	void hideMinigame()
	{
		minigame.SetActive(false);
		Invoke ("openDoor", 1f);
	}
	public void openDoor()
	{
		gameObject.GetComponent<AudioSource> ().Play ();
		GameObject.Find ("Exit").GetComponent<Exit> ().openDelayed_1 ();
	}


	void Update () {
		
	}
}
