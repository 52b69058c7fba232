/*
 * Holds the scene objects shared with Level026Igrushki and switches them for the level's steps: it
 * turns the lights on, moves the tablet from the boy to the table and hides the boy and car 0.4
 * seconds later, and handles taps on the tablet.
 */
using UnityEngine;

public class Level026Controller : MonoBehaviour {

    public GameObject boyLook;
    public GameObject boyLookTablet;

    public GameObject car;
    public GameObject lights;
    public GameObject stairsInCar;

    public GameObject planshetOnTable;
    public GameObject planshetOnBoy;
    public GameObject bigPlanshet;
    public GameObject digitalLock;

    public AudioSource clickAudio;

    // Use this for initialization
    void Start () {
		
	}

    public void bateriesToCar() {
        lights.SetActive(true);
    }

    public void showPlanshet() {
        planshetOnTable.SetActive(true);
        planshetOnBoy.SetActive(false);
        Invoke("hideBoy", 0.4f);
    }

    void hideBoy() {
        boyLook.SetActive(false);
        car.SetActive(false);
    }

    public void clickToPlanshet() {
        clickAudio.Play();
        // Each object flips from its own state, so two objects that start in opposite states stay
        // opposite.
        bigPlanshet.SetActive(!bigPlanshet.activeSelf);
        digitalLock.SetActive(!digitalLock.activeSelf);
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
