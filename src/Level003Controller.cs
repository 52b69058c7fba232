/*
 * Runs a dark-room level. A switch toggles the top light, with the black point always showing the
 * opposite state and an indicator turning green or red. While the light is on, the urn can be
 * tipped to drop a key. The key's click and the door then finish the level. A question mark
 * toggles hints, and showHelp picks the hint that matches progress.
 */
using UnityEngine;
using UnityEngine.UI;

public class Level003Controller : MonoBehaviour {

	public GameObject lightTop;
	public GameObject blackPoint;
	public GameObject viklLight;
	public GameObject urna;
	public GameObject key;
	public GameObject doorlock;
	public GameObject help1;
	public GameObject help2;
	public GameObject help3;
	public GameObject help4;
	public GameObject vopros;

	/// <summary>
	/// This starts false. showHelp and clickToKey change hints only while it is true.
	/// </summary>
	private bool isHelpShow;

	// Use this for initialization
	void Start () {
		
	}
		

	public void enableLight (GameObject vikl) {
		vikl.GetComponent<AudioSource> ().Play ();
		lightTop.SetActive (!lightTop.activeSelf);
		// This reads lightTop's new state, so the two always end up opposite.
		blackPoint.SetActive (!lightTop.activeSelf);

		if (lightTop.activeSelf) {
			viklLight.GetComponent<SpriteRenderer> ().color = Color.green;	
		} else {
			viklLight.GetComponent<SpriteRenderer> ().color = Color.red;	
		}
		showHelp ();
	}

	public void rotateUrna () {

		// The urn ignores this call while the room is dark.
		if (lightTop.activeSelf) {
			TweenRotation.Begin (urna, 0.3f, Quaternion.Euler (new Vector3 (0, 0, 105)));  
			TweenPosition.Begin (urna, 0.3f, new Vector3 (urna.transform.position.x, urna.transform.position.y - 0.1f, urna.transform.position.z));
			// The key appears halfway through the 0.3 s tip. clearAfterExecuting is set on the
			// urn's ShakeListener.
			Invoke ("showKey", 0.15f);
			urna.GetComponent<ShakeListener> ().clearAfterExecuting = true;	
		}
	}

	private void showKey () {
		key.SetActive (true);
		key.GetComponent<Animator> ().enabled = true;
		// The drop animation runs for 0.4 s. The collider turns on only after that, so the key
		// cannot be clicked mid-fall.
		Invoke ("playKeyAudio", 0.4f);
		showHelp ();
	}

	private void playKeyAudio () {
		key.GetComponent<Animator> ().enabled = false;
		key.GetComponent<AudioSource> ().Play ();
		key.GetComponent<BoxCollider2D> ().enabled = true;
	}

	public void openDoor () {
		doorlock.SetActive (false);
		help4.SetActive (false);
		gameObject.GetComponent<AudioSource> ().Play ();
		GameObject.Find ("Exit").GetComponent<Exit> ().openDelayed_1 ();
	}

	public void clickToKey () {
		if (isHelpShow) {
			help3.SetActive (false);
			help4.SetActive (true);	
		}

		vopros.SetActive (false);
	}

	private void showHelp () {
		if (!isHelpShow) {
			return;
		}

		// Checks run in order: dark gives help1, lit without the key gives help2, lit with the key
		// gives help3. help4 is not changed here.
		if (blackPoint.activeSelf) {
			help1.SetActive (true);
			help2.SetActive (false);
			help3.SetActive (false);
		} else if (!key.activeSelf) {
			help2.SetActive (true);
			help1.SetActive (false);
		} else {
			help2.SetActive (false);
			help3.SetActive (true);
		}
	}

	public void clickToVopros () {
		// Turning hints off hides all four. Turning them on shows the one that fits the current
		// progress.
		isHelpShow = !isHelpShow;

		if (!isHelpShow) {
			help1.SetActive (false);
			help2.SetActive (false);
			help3.SetActive (false);
			help4.SetActive (false);
		} else {
			showHelp ();
		}	
	}

	// Update is called once per frame
	void Update () {

	}
}
