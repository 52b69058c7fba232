using UnityEngine;

/// <summary>
/// Balloon level: the door opens once a rope is tied to every balloon part.
/// </summary>
public class Level087Controller : MonoBehaviour {

	public int ballonPartsCount;
	private int tiedCount;

	void Start () {
	
	}

	/// <summary>
	/// Called by each rope as its bow is shown.
	/// </summary>
	public void checkBallonState () {
		tiedCount++;
		if (tiedCount == ballonPartsCount) {
			gameObject.GetComponent<AudioSource> ().Play ();
			GameObject.Find ("Exit").GetComponent<Exit> ().openDelayed_1 ();
		}
	}
}
