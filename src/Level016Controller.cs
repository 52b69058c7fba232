/*
 * Handles two puzzles. In the first, a dial combination opens a padlock and frees the fridge. In
 * the second, a smoke-and-sensor sequence opens the exit. Level016LineCollider fills currentPass
 * with the name of the mark the dial line is touching. Level016Dial calls checkFinish on every
 * release, which appends currentPass to currentPass2 and checks the result as a prefix of
 * password.
 */
using UnityEngine;

public class Level016Controller : MonoBehaviour {
	
	public GameObject bigBook;
	public GameObject padLock;
	public GameObject dial;
	public GameObject zamok;
	public GameObject zamokInHolodilnik;
	public GameObject chain;
	public GameObject fridgeDoor;
	public GameObject fire;
	public GameObject vitijka;
	public GameObject smoke;
	public GameObject sensorLight;
	
	public AudioSource magicAudio;
	public AudioSource errorAudio;
	
	public string currentPass, currentPass2;
 	public string password = "4562";
	
	// Use this for initialization
	void Start () {
	}
	
	public void openBook(){
		bigBook.SetActive(true);
	}
	
	public void closeBook(){
		bigBook.SetActive(false);
	}

	public void checkFinish(){
		// Releasing the dial away from any mark resets the whole entry, so every part of the code
		// must be entered in one run with no misses.
		if (currentPass.Length == 0) {
			errorAudio.Play();
			currentPass2 = string.Empty;
			currentPass = string.Empty;
			return;
		}
		
		currentPass2 += currentPass;

		// Example with password "4562": releasing on 45 gives "45", which is a prefix, so the
		// padlock animates. Releasing on 62 next gives "4562", which equals password, so the lock
		// opens after 1.5 s. Releasing on 62 first gives "62", which is not a prefix, so the entry
		// resets.
		if (currentPass2.Length > 0 && currentPass2.Length <= password.Length && password.Substring (0, currentPass2.Length) == currentPass2) {
			padLock.GetComponent<Animator>().SetTrigger("open");
			if(password == currentPass2) {
				dial.GetComponent<BoxCollider2D>().enabled = false;
				gameObject.GetComponent<AudioSource>().Play();
				Invoke ("openZamok",1.5f);
			}

		} else {
			errorAudio.Play();
			currentPass2 = string.Empty;
			currentPass = string.Empty;
		}
	}
	
	public void closeDial(){
		zamok.SetActive(false);
	}
	
	public void hideZamok(){
		zamok.SetActive(false);
	}
	
	public void openZamok(){
		zamok.SetActive(false);
		chain.SetActive(false);
		zamokInHolodilnik.GetComponent<BoxCollider2D>().enabled = false;
		TweenPosition.Begin(zamokInHolodilnik,0.5f,new Vector3(zamokInHolodilnik.transform.position.x,-1.6f,zamokInHolodilnik.transform.position.z));
	}
	
	public void showZamok(){
		zamok.SetActive(true);
	}
	
	public void hideFire(){
		fire.SetActive(false);
		vitijka.GetComponent<BoxCollider2D>().enabled = true;
	}
	
	public void clickToVitijka(){
		vitijka.GetComponent<AudioSource>().Play();
		TweenColor.Begin(smoke,4.5f,new Color(1,1,1,0));
		Invoke("sensorLightOpen", 4.5f);
	}
	
	private void sensorLightOpen(){
		TweenVolume.Begin(vitijka,0.5f,0);
		sensorLight.GetComponent<SpriteRenderer>().color = Color.green;
		sensorLight.GetComponent<AudioSource>().Play();
		Invoke("openDoor",1);
	}
	
	public void openFridge(){
		if (!chain.activeSelf) {
			fridgeDoor.GetComponent<Animator>().enabled = true;
		}
	
	}
	
	public void openDoor(){
		gameObject.GetComponent<AudioSource>().Play();
		GameObject.Find ("Exit").GetComponent<Exit>().openDelayed_1();
	}
	// Update is called once per frame
	void Update () {
	
	}
}
