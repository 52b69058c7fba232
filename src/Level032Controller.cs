/*
 * Tracks the cook puzzle's progress with counters. The second collected piece plays the magic
 * sound and, 1 s later, empties every occupied inventory slot and picks up bleachWithSponge. The
 * sixth removed spot drops the active inventory item and enables cook2's collider.
 */
using UnityEngine;

public class Level032Controller : MonoBehaviour {

	public GameObject bleachWithSponge;
	public GameObject musik;
	public GameObject cook1;
	public GameObject cook2;

	public int kusokCount;
	public int spotCount;

	public AudioSource magicAudio;
	public AudioSource audioDoor;


	// Use this for initialization
	void Start () {
	
	}	

	public void entityToInvenory () {
		kusokCount++;
		// Exact equality fires once; a third call does nothing.
		if (kusokCount == 2) {
			magicAudio.Play ();
			Invoke ("showBleachWithSponge", 1f);
		}
	}

	public void openDoorLittle (GameObject door) {
		TweenScale.Begin (door, 0.5f, new Vector3 (0.15f, 1f, 1f));
		audioDoor.Play ();
	}

	void showBleachWithSponge () {
		bleachWithSponge.SetActive (true);
		for (int i = 0; i < FindObjectOfType<Inventory> ().getEntity.Length; i++) {
			if (FindObjectOfType<Inventory> ().getEntity[i].get() != null) {
				FindObjectOfType<Inventory> ().getEntity[i].remove();
			}
		}
		bleachWithSponge.GetComponent<Entity> ().PickUp ();
	}

	public void removeSpot (GameObject spot) {
		spot.SetActive (false);
		spotCount++;
		if (spotCount == 6) {
			FindObjectOfType<Inventory> ().removeActiveEntity ();
			cook2.GetComponent<BoxCollider2D>().enabled = true;
		}
	}

	public void playMusik () {
		// Only acts while exactly four spots are gone: it swaps cook1 for cook2, shows musik and
		// stops the sound on the object tagged BgSoundObject.
		if (spotCount == 4) {
			musik.SetActive (true);
			cook1.SetActive (false);
			cook2.SetActive (true);
			GameObject.FindGameObjectWithTag ("BgSoundObject").GetComponent<AudioSource>().Stop ();
		}
	}

	public void hideCook () {
		// cook2 slides to x = 4 over 1 s, and the door opens 0.5 s after it arrives.
		TweenPosition.Begin (cook2, 1f, new Vector3 (4f, cook2.transform.position.y, -0.2f));
		Invoke ("openDoor", 1.5f);
	}

	public void openDoor () {
		gameObject.GetComponent<AudioSource>().Play();
		GameObject.Find("Exit").GetComponent<Exit>().openDelayed_1();
	}

	// Update is called once per frame
	void Update () {
	
	}
}
