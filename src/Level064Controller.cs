/*
 * Holds this level's scene steps. Using the scissors hides the gloves and picks up a gloves part.
 * Putting the part into the pipe shows the gloves in the pipe, stops the rain and enables the
 * towel's collider. openDoor plays this object's sound and opens the exit.
 */
using UnityEngine;

public class Level064Controller : MonoBehaviour {

	public GameObject glovesPart;
	public GameObject gloves;
	public GameObject rain;
	public GameObject glovesInPipe;
	public GameObject towel;
	public AudioSource doorAudio;

	void Start () {
		
	}

	public void openDoorLittle(GameObject door) {
		// The x scale of -0.2 flips the door horizontally and narrows it to a fifth of its width.
		TweenScale.Begin (door, 0.5f, new Vector3(-0.2f, 1, 1));
		doorAudio.Play();
	}

	public void scissorsToGloves() {
		gloves.SetActive (false);
		glovesPart.GetComponent<Entity> ().PickUp();
	}

	public void glovesPartToPipe() {
		glovesInPipe.SetActive (true);
		rain.SetActive (false);
		towel.GetComponent<BoxCollider2D>().enabled = true;
	}

	public void openDoor() {
		this.gameObject.GetComponent<AudioSource> ().Play ();
		GameObject.Find ("Exit").GetComponent<Exit> ().openDelayed_1 ();
	}

	void Update () {
		
	}
}
