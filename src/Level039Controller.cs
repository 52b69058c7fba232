/*
 * Runs a bomb-avoiding grid where a sortingOrder of 1 marks a covered cell. Uncovering a bomb
 * plays the animator for a second and then covers every cell again. The game is won once only
 * bombs remain covered, after which the bombs are shown and the board slides away.
 */
using UnityEngine;

public class Level039Controller : MonoBehaviour {

	public GameObject[] arrCells;

	public GameObject bigCollider;

	public AudioSource boomAudio;

	public AudioSource magicAudio;

	public AudioSource clickAudio;


	void Start ()
	{

	}

	public void rotateScreenLeft ()
	{
		gameObject.GetComponent<Animator> ().enabled = true;
		Invoke ("restartGame", 1f);
	}

	public void restartGame ()
	{
		gameObject.GetComponent<Animator> ().enabled = false;
		// A zero-length rotation tween snaps the board back upright after the animation.
		TweenRotation.Begin (gameObject, 0, Quaternion.Euler (new Vector3 (0, 0, 0)));
		bigCollider.SetActive (false);
		for (int i = 0; i < arrCells.Length; i++) {
			arrCells [i].GetComponent<SpriteRenderer> ().sortingOrder = 1;
		}
	}

	public void checkFinish ()
	{
		bool isClear = true;
		// Example: if the only covered cells are bombs, the loop never clears isClear and the win
		// chain starts.
		for (int i = 0; i < arrCells.Length; i++) {
			if (arrCells [i].GetComponent<SpriteRenderer> ().sortingOrder == 1) {
				if (!arrCells [i].GetComponent<Level039Square> ().isBomb) {
					isClear = false;
					break;
				}
			}
		}
		if (isClear) {
			Invoke ("showFinish", .3f);
			magicAudio.Play ();
			bigCollider.SetActive (true);
		}
	}

	private void showFinish ()
	{
		for (int i = 0; i < arrCells.Length; i++) {
			if (arrCells [i].GetComponent<Level039Square> ().isBomb) {
				arrCells [i].GetComponent<SpriteRenderer> ().sortingOrder = 0;
			}
		}
		Invoke ("hideDesk", 1f);
	}

	private void hideDesk ()
	{
		TweenPosition.Begin (gameObject, 1f, new Vector3 (5, transform.position.y));
		Invoke ("openDoor", 1.2f);
	}

	public void openDoor ()
	{
		gameObject.GetComponent<AudioSource>().Play();
		Exit exitObj = GameObject.Find("Exit").GetComponent<Exit>();
		exitObj.openDelayed_1();
	}

	void Update ()
	{

	}

}
