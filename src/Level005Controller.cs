using UnityEngine;
using UnityEngine.UI;

public class Level005Controller : MonoBehaviour {

	public GameObject vikl;
	public GameObject light1;
	public GameObject dirt1;
	public GameObject dirt2;
	public GameObject lamp;

	public GameObject rope1;
	public GameObject rope2;

	/// <summary>
	/// isLightFire tracks whether the light is on now. isLighting becomes true on the first click
	/// and is never reset.
	/// </summary>
	private bool isLightFire;
	public bool isLighting;

	public AudioSource magicAudio;
	public AudioSource clickAudio;
	public AudioSource swipeAudio;

	public int clothingCount;

	// Use this for initialization
	void Start () {
		
	}

	public void clickToVikl () {
		if (isLightFire) {
			lamp.transform.Find ("LampLight").gameObject.SetActive (false);
			// dirt1 and dirt2 are visible only while the light is on.
			dirt2.SetActive (false);
			dirt1.SetActive (false);
			light1.SetActive (false);	
		} else {
			lamp.transform.Find ("LampLight").gameObject.SetActive (true);
			light1.SetActive (true);
			dirt1.SetActive (true);
			dirt2.SetActive (true);
		}

		isLightFire = !isLightFire;
		isLighting = true;
	}

	public void closingToUrna () {
		clothingCount++;

		// Fires only on exactly the ninth item. Fewer items never free the ropes.
		if (clothingCount == 9) {
			Invoke ("hideRope", 1f);
			magicAudio.Play ();
		}
	}

	/// <summary>
	/// The door opens 1 s after the ropes go, 2 s after the ninth item. The switch is disabled and
	/// the lights, with the dirt they show, are turned off.
	/// </summary>
	private void hideRope () {
		rope1.SetActive (false);
		rope2.SetActive (false);
		Invoke ("openDoor", 1f);
		lamp.transform.Find ("LampLight").gameObject.SetActive (false);
		vikl.GetComponent<BoxCollider2D> ().enabled = false;
		light1.SetActive (false);
		dirt1.SetActive (false);
		dirt2.SetActive (false);
	}

	public void openDoor () {
		gameObject.GetComponent<AudioSource> ().Play ();
		GameObject.Find ("Exit").GetComponent<Exit> ().openDelayed_1 ();
	}

	// Update is called once per frame
	void Update () {

	}
}
