/*
 * Checks the box puzzle. It is solved when every Level096Colliders reports an overlap: this plays
 * a sound, locks all boxes, slides the desk to x = 5 after 1 s and opens the exit 1.2 s later.
 * Otherwise every cell is marked empty with its collider off, and the colliders come back 0.15 s
 * later.
 */
using UnityEngine;

public class Level096Controller : MonoBehaviour {

	public AudioSource magicAudio;
	public AudioSource clickAudio;
	public GameObject[] arrBoxes;
	public GameObject[] arrCells;
	public Level096Colliders[] arrColliders;

	// Use this for initialization
	void Start () {
		// Turns off multi-touch input for the whole app, not only this level.
		Input.multiTouchEnabled = false;
	}


	public void checkFinish()
	{
		int count = 0;
		for (int i = 0; i < arrColliders.Length; i++) {
			if (arrColliders [i].isCollised) {
				count++;
			}
		}

		// Solved only when all entries are flagged; with an empty array, 0 == 0 also counts as
		// solved.
		if (count == arrColliders.Length) {
			magicAudio.Play ();
			Invoke ("hideDesk", 1);
			for (int i = 0; i < arrBoxes.Length; i++) {
				arrBoxes[i].GetComponent<BoxCollider2D>().enabled = false;
			}
		} else {
			for (int i = 0; i < arrCells.Length; i++) {
				// Re-enabled cell triggers fire OnTriggerEnter2D again, so boxes resting on them
				// reclaim their cells.
				arrCells[i].GetComponent<BoxCollider2D>().enabled = false;
				arrCells[i].GetComponent<Level096Cell>().isEmpty = true;
				Invoke("enableColliders", 0.15f);
			}
		}
	}

	void enableColliders()
	{
		for (int i = 0; i < arrCells.Length; i++) {
			arrCells[i].GetComponent<BoxCollider2D>().enabled = true;		
		}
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
	
	// Update is called once per frame
	void Update () {
	
	}
}
