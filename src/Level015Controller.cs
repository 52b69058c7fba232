/*
 * Scripts the aquarium room. Tipping the watering can reveals the umbrella. Plugging the cable
 * into the cleaner fades the green tank over 5 s. Clicking the blue tank fades it and shows the
 * key. Adding the umbrella to the tank makes the key clickable, and opening the door lock triggers
 * the exit. Steps that use up an item call Inventory.removeActiveEntity. Some steps act only after
 * an earlier step has activated an object.
 */
using UnityEngine;


public class Level015Controller :  MonoBehaviour {
	
	public GameObject waterCan;
	public GameObject umbrella_part;
	public GameObject umbrella;
	public GameObject cleaner;
	public GameObject kabel;
	public GameObject sparks;
	public GameObject akvarium_green;
	public GameObject akvarium_blue;
	public GameObject key;
	public GameObject umbrellaWithKey;
	public GameObject doorlock;
	
	public AudioSource clickAudio;

	
	// Use this for initialization
	void Start () {
	
	}
	
	public void waterCanToBottom(){
		TweenRotation.Begin(waterCan,0.2f, Quaternion.Euler(new Vector3(0,0,62)));
		TweenPosition.Begin(waterCan,0.2f, new Vector3(1.4f,-1.2f,waterCan.transform.position.z));
		Invoke ("showUnbrella",0.2f);
	}	
	
	private void showUnbrella(){
		umbrella_part.SetActive(false);
		umbrella.SetActive(true);
	}
	
	public void kabelToCleaner(){
		if (cleaner.activeSelf) {
			kabel.SetActive(true);
			sparks.SetActive(false);
			akvarium_green.GetComponent<AudioSource>().Play();
			TweenColor.Begin (akvarium_green,5,new Color(1,1,1,0));
			FindObjectOfType<Inventory>().removeActiveEntity();
			// The green tank's collider stays on until the 5-second fade finishes, and only then
			// is it switched off.
			Invoke ("disableAkvariumCollider",5);
		}
	}
	
	private void disableAkvariumCollider(){
		akvarium_green.GetComponent<BoxCollider2D>().enabled = false;
	}
	
	public void showAkvariumWhithLight(){
		TweenColor.Begin (akvarium_blue,0.3f,new Color(1,1,1,0));
		akvarium_blue.GetComponent<BoxCollider2D>().enabled = false;
		key.SetActive(true);
		clickAudio.Play();
	}
	
	public void cleanerToAkvarium(){
		cleaner.SetActive(true);
	}
	
	public void unbrellaToAkvarium(){
		if (key.activeSelf) {
			FindObjectOfType<Inventory>().removeActiveEntity();
			umbrellaWithKey.GetComponent<SpriteRenderer>().enabled = true;
			umbrellaWithKey.GetComponent<Animator>().enabled = true;
			key.GetComponent<BoxCollider2D>().enabled = true;
		}
	}
	
	public void hideUmbrella(){
	
		// Moving the key under this controller before deactivating umbrellaWithKey keeps the key
		// active if it was a child of that object.
		key.transform.parent = gameObject.transform;
		umbrellaWithKey.SetActive(false);
	}
	
	public void openDoor(){
		doorlock.SetActive(false);
		gameObject.GetComponent<AudioSource>().Play ();
		GameObject.Find ("Exit").GetComponent<Exit>().openDelayed_1();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
