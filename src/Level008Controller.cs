/*
 * Drives a room of puzzle steps, each public method toggling objects and playing sounds when an
 * item is clicked or used. Clicking the picture starts its Animator and swaps in the second
 * picture 1.1 seconds later. The scotch steps move tape from the wine glass to the table and
 * reveal a mark. Using the tape on the scanner starts an Invoke chain: hideScaner, then
 * playToolbox, then openSeif. That chain shows the scanner for 2.5 seconds, plays sounds 0.6
 * seconds apart, then shows the door lock and shrinks the safe cap. openDoor hides the lock and
 * opens the exit.
 */
using UnityEngine;

public class Level008Controller : MonoBehaviour
{
	public GameObject seifCap;
	public GameObject doorlock;
	public GameObject scaner;
	public GameObject picture1;
	public GameObject picture2;
	public GameObject miniGameBear;
	public GameObject bear;
	public GameObject minigame;
	public GameObject knifeOnTable1;
	public GameObject knifeOnTable2;
	public GameObject sawdustBear;
	public GameObject sawdust;
	public GameObject scotchInWineglass;
	public GameObject scotchInTable;
	public GameObject sawdustInSkotch;
	public GameObject markToSafe;
	public GameObject scotchInTable2;
	public GameObject scotchInScaner;
	public AudioSource beepAudio;
	public AudioSource clickAudio;

    private void Start () 
	{
	}

	public void clickToPicture ()
	{
		clickAudio.Play ();
		picture1.GetComponent<Animator> ().enabled = true;
		Invoke ("showPicture2", 1.1f);
	}

	public void showBearGame ()
	{
		miniGameBear.SetActive (true);
		clickAudio.Play ();
	}

	public void hideBearGame ()
	{
		miniGameBear.SetActive (false);
		clickAudio.Play ();
	}

	public void showMinigame ()
	{
		minigame.SetActive (true);
		clickAudio.Play ();
	}

	public void hideMinigame ()
	{
		minigame.SetActive (false);
		clickAudio.Play ();
	}

	private void showPicture2 ()
	{
		clickAudio.Play ();
		picture1.SetActive (false);
		picture2.SetActive (true);
	}

	public void clicToKnife ()
	{
		clickAudio.Play ();
		knifeOnTable1.SetActive (false);
		knifeOnTable2.GetComponent<SpriteRenderer> ().enabled = true;
	}

	public void knifeToBear  ()
	{
		sawdustBear.SetActive (true);
	}

	public void clickToSawdust  ()
	{
		sawdust.GetComponent<SpriteRenderer> ().enabled = true;
		clickAudio.Play ();
	}

	public void scotchToWineglass ()
	{
		scotchInWineglass.SetActive (true);
	}

	public void clickToScotch ()
	{
		scotchInWineglass.SetActive (false);
		scotchInTable.SetActive (true);
		scotchInTable.GetComponent<AudioSource> ().Play ();
	}

	public void sawdustToScotch ()
	{
		sawdustInSkotch.SetActive (true);
		markToSafe.SetActive (true);
	}

	public void clickToScotchInTable ()
	{
		scotchInTable2.GetComponent<SpriteRenderer> ().enabled = true;
		scotchInTable.SetActive (false);
		scotchInTable2.transform.Find ("MarkToSafe").gameObject.SetActive (true);
	}

	public void scotchToScaner ()
	{
		scotchInScaner.SetActive (true);
		scaner.SetActive (true);
		// From here the safe opens after 2.5 + 0.6 + 0.6 = 3.7 seconds.
		Invoke ("hideScaner", 2.5f);
	}

	private void hideScaner ()
	{
		scaner.SetActive (false);
		gameObject.GetComponent<AudioSource> ().Play ();
		beepAudio.Play ();
		Invoke ("playToolbox", 0.6f);
	}

	private void playToolbox ()
	{
		gameObject.GetComponent<AudioSource> ().Play ();
		Invoke ("openSeif", 0.6f);
	}

	private void openSeif ()
	{
		doorlock.SetActive (true);
		// Narrows the cap to 0.2 on x over 0.8 seconds, leaving y and z at 1.
		TweenScale.Begin (seifCap, 0.8f, new Vector3 (0.2f, 1f, 1f));
	}

	public void openDoor ()
	{
		doorlock.SetActive (false);
		gameObject.GetComponent<AudioSource> ().Play ();
		GameObject.Find ("Exit").GetComponent<Exit> ().openDelayed_1 ();
	}

	private void Update () 
	{

	}
}
