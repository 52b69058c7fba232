/*
 * Level 75 controls. matchesToBottom drops and straightens the given matches object, then shows
 * the single match once that 0.5 s tween ends. openDoor hides the lock, plays this object's sound
 * and opens the exit.
 */
using UnityEngine;

public class Level075Controller : MonoBehaviour {

	public GameObject match;
	public GameObject sparks;
	// Use this for initialization
	void Start () {
		
	}
	
	public void matchesToBottom(GameObject matches)
	{
		TweenPosition.Begin (matches, 0.5f, new Vector3(1.05f, -1.34f, matches.transform.position.z));
		TweenRotation.Begin (matches, 0.5f, Quaternion.Euler(new Vector3(0f,0f, 0f)));
		Invoke ("showMatch", 0.5f);

	}

	void showMatch()
	{
		match.SetActive (true);
	}

	public GameObject doorlock;

	public void openDoor(){
		doorlock.SetActive (false);
		GetComponent<AudioSource> ().Play ();
		GameObject.Find ("Exit").GetComponent<Exit> ().openDelayed_1();
	}

	// Update is called once per frame
	void Update () {
		
	}
}
