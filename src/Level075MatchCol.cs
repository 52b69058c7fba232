/*
 * Striking end of the match. It flags contact with matchCol for Level075Match, and when it reaches
 * gasCollider while the match flame is lit, it lights the gas and hides the match.
 */
using UnityEngine;

public class Level075MatchCol : MonoBehaviour {

	public GameObject sparks;
	public GameObject fireGas;
	public GameObject fireMatch;
	public GameObject match;
	public bool isCollised;

	// Use this for initialization
	void Start () {
		
	}

	void OnTouchUp()
	{
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		if (col.gameObject.name=="matchCol") {
			isCollised = true;
		}
		if (col.gameObject.name=="gasCollider"&&fireMatch.activeSelf) {
			fireGas.SetActive (true);
			match.SetActive (false);
		}
	}

	void OnTriggerExit2D(Collider2D col)
	{
		if (col.gameObject.name=="matchCol") {
			isCollised = false;
		}

	}

	// Update is called once per frame
	void Update () {
		
	}
}
