/*
 * Runs the remote-control car puzzle. The screwdriver throws every bolt off screen, hides the cap
 * and lets the magnet be picked up. Batteries then go in only after the magnet is taken; this
 * lights the remote and closes the panel a second later. Once the batteries are in, showMinigame
 * moves the car instead of opening the panel. Without tape, the car plays "goCar", and if a magnet
 * is fitted it is returned to the table for dragging. With tape, the car plays "goToKey".
 */
using UnityEngine;

public class Level009Controller : MonoBehaviour
{
	public GameObject[] arrBolts;
	public GameObject minigame;
	public GameObject remoteCap;
	public GameObject magnit;
	public GameObject bateriesInRemote;
	public GameObject light;
	public GameObject magnitInCar;
	public GameObject scotchInCar;
	public GameObject car;
	public GameObject doorlock;
	public GameObject key;
	public AudioSource magicAudio;
	public AudioSource clickAudio;
	public AudioSource swordAudio; 

	private int boltCount;
	public Sprite sprLightFire;
	private bool isMagnitInInventory;
	private int swordAudioCount;

	private void Start () 
	{

	}

	public void playAudoClick ()
	{
		clickAudio.Play ();
	}

	public void showMinigame ()
	{
		if (!bateriesInRemote.activeSelf) {
			minigame.SetActive (true);
		} else {
			carToTable ();
		}
		clickAudio.Play ();
	}

	public void hideMinigame ()
	{
		clickAudio.Play ();
		minigame.SetActive (false);

	}

	public void clickToMagnit ()
	{
		isMagnitInInventory = true;
	}

	public void otvertkaToBolt ()
	{
		for (int i = 0; i < arrBolts.Length; i++) {
			// Bolts with a world x below 0.1 fly to x -4 and the rest to x 4. Each gets a
			// whole-number y from -3 to 2, because the int overload of Random.Range excludes its
			// maximum.
			if (arrBolts [i].transform.position.x < 0.1f) {
				TweenPosition.Begin (arrBolts [i], 0.3f, new Vector3 (-4f, Random.Range (-3, 3), arrBolts [i].transform.position.z));
			} else {
				TweenPosition.Begin (arrBolts [i], 0.3f, new Vector3 (4f, Random.Range (-3, 3), arrBolts [i].transform.position.z));

			}
		}
		remoteCap.SetActive (false);
		FindObjectOfType<Inventory> ().removeActiveEntity ();
		magnit.GetComponent<Entity> ().clickToPickUpTurnOn ();
	}

	public void bateriesToRemote ()
	{
		if (isMagnitInInventory) {
			bateriesInRemote.SetActive (true);
			magicAudio.Play ();
			FindObjectOfType<Inventory> ().removeActiveEntity ();
			light.GetComponent<SpriteRenderer> ().sprite = sprLightFire;
			Invoke ("hideMinigame", 1f);
		}
	}

	public void magnitToCar ()
	{
		magnitInCar.SetActive (true);
		FindObjectOfType<Inventory> ().removeActiveEntity ();
	}

	public void scotchToCar ()
	{
		// Tape is accepted only if the magnet is shown and Level009Magnet reports that it is on
		// the car's spot.
		if (magnitInCar.activeSelf && magnitInCar.GetComponent<Level009Magnet> ().isCollised) {
			scotchInCar.SetActive (true);
			FindObjectOfType<Inventory> ().removeActiveEntity ();
		}
	}

	public void carToTable ()
	{
		// Once the key is visible, the car no longer moves.
		if (key.activeSelf) {
			return;
		}
		if (!scotchInCar.activeSelf) {
			car.GetComponent<Animator> ().SetTrigger ("goCar");
			if (magnitInCar.activeSelf) {
				magnitInCar.transform.parent = gameObject.transform;
				magnitInCar.GetComponent<DragListener> ().isTouch = true;
				magnitInCar.GetComponent<BoxCollider2D> ().enabled = true;
				TweenPosition.Begin (magnitInCar, 0.2f, new Vector3 (-1.05f, -1.3f, magnitInCar.transform.position.z)); 
			}
		} else {
			car.GetComponent<Animator> ().SetTrigger ("goToKey");
			if (swordAudioCount == 0) {
				Invoke ("playSwordAudio", 1.3f);
			}
		}
		car.GetComponent<AudioSource> ().Play ();
	}

	public void playSwordAudio ()
	{
		swordAudio.Play ();
		swordAudioCount++;
	}

	public void openDoor ()
	{
		doorlock.SetActive (false);
		gameObject.GetComponent<AudioSource> ().Play ();
		GameObject.Find ("Exit").GetComponent<Exit> ().openDelayed_1 ();
	}
	
	private void Update () 
	{

	}
}
