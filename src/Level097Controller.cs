/*
 * Turns the color wheel in 60° steps from two buttons. The mini-game ends by sliding this panel to
 * x = 5 and opening the exit 1.2 s later.
 */
using UnityEngine;

public class Level097Controller : MonoBehaviour {

	public AudioSource clickAudio;
	public GameObject colorWheel;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void hideMinigame()
	{
		TweenPosition.Begin (gameObject, 1f, new Vector3 (5, 0, 0));
		Invoke ("openDoor", 1.2f);
	}
	
	public void openDoor()
	{
		gameObject.GetComponent<AudioSource> ().Play ();
		GameObject.Find ("Exit").GetComponent<Exit> ().openDelayed_1 ();
	}

	public void clickToLeft()
	{
		clickAudio.GetComponent<AudioSource>().Play ();
		// Each click adds 60° around z, so six clicks make a full turn; clickToRight subtracts the
		// same amount.
		colorWheel.transform.rotation = Quaternion.Euler(0f, 0f, colorWheel.transform.rotation.eulerAngles.z + 60f);
	}

	public void clickToRight()
	{
		clickAudio.GetComponent<AudioSource>().Play ();
		colorWheel.transform.rotation = Quaternion.Euler(0f, 0f, colorWheel.transform.rotation.eulerAngles.z - 60f);
	}
}
