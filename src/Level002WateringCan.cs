/*
 * Makes the watering can draggable. Touching down lifts it above other sprites. Entering the
 * "water_bottom" trigger while it is held fills it and lowers the bottom water by 0.5. Releasing
 * it over the basin trigger pours, but only once the shower and basin-bottom water are off. The
 * second pour makes the rug draggable. Every other release tweens the can back to its start with
 * its rotation reset.
 */
using UnityEngine;

public class Level002WateringCan : MonoBehaviour {

	public GameObject water; 
	public GameObject bottom_water; 
	public GameObject kovrik;

	/// <summary>
	/// This is captured once in Start. Every return tweens here.
	/// </summary>
	private Vector3 startPos;
	/// <summary>
	/// The controller supplies the shower and basin-bottom water objects that gate pouring.
	/// </summary>
	private Level002Controller controller;
	/// <summary>
	/// This counts successful pours. Only the value 2 has an effect.
	/// </summary>
	private int waterToRakovinaCount;

	public bool isCollisedWithWater;
	public bool isTouchDown;
	public bool isCollisionWithRacovina;

	// Use this for initialization
	void Start () {
		startPos = transform.position;
		controller = FindObjectOfType<Level002Controller> ();
	}

	void OnTouchDown (Vector2 pos) {
		// Cancelling stops a pending reset from an earlier release from dropping the can behind
		// while it is held.
		CancelInvoke ("setOrderInLayer");
		// A zero-length tween to the current spot halts any return tween still in flight.
		TweenPosition.Begin (gameObject, 0f, gameObject.transform.position);

		if (!isCollisedWithWater) {
			// While inside the water trigger, the order stays 0 so the can draws behind the water.
			gameObject.GetComponent<SpriteRenderer> ().sortingOrder = 1;	
		}

		isTouchDown = true;
	}

	void OnTouchUp() {
		if (isCollisionWithRacovina) {
			// A pour needs the shower off, the basin-bottom water off and a full can. Otherwise
			// the can simply goes home.
			if (!controller.waterFromDush.activeSelf && !controller.waterFromRakovinaInBottom.activeSelf && water.activeSelf) {
				// The can tilts 60 degrees. touchUp runs 0.2 s later to reset the rotation and
				// send it home.
				gameObject.transform.rotation = Quaternion.Euler(new Vector3 (0, 0, gameObject.transform.rotation.eulerAngles.z -60));
				gameObject.GetComponent<AudioSource> ().Play ();
				Invoke ("touchUp", 0.2f);
				water.SetActive (false);
				waterToRakovinaCount++;
				// This fires exactly on the second pour. Later pours change nothing.
				if (waterToRakovinaCount == 2) {
					kovrik.GetComponent<DragListener> ().isTouch = true;
				}
			} else {
				touchUp ();
			}
		} else {
			touchUp ();		
		}
	}

	private void touchUp () {
		TweenPosition.Begin (gameObject, 0.5f, startPos);
		Invoke ("setOrderInLayer", 0.5f);
		isTouchDown = false;
		gameObject.transform.rotation = Quaternion.Euler(new Vector3 (0, 0, 0));
	}

	private void setOrderInLayer () {
		// This runs 0.5 s after release, the same length as the return tween.
		gameObject.GetComponent<SpriteRenderer> ().sortingOrder = 0;		
	}

	void OnTriggerEnter2D(Collider2D col) {
		if (col.gameObject.name == "water_bottom") {
			isCollisedWithWater = true;
			gameObject.GetComponent<SpriteRenderer> ().sortingOrder = 0;

			// Filling happens only while held and empty. Each fill lowers bottom_water another 0.5
			// from where it currently is.
			if (isTouchDown && !water.activeSelf) {
				gameObject.GetComponent<AudioSource> ().Play ();
				water.SetActive (true);
				TweenPosition.Begin (bottom_water, 0.2f, new Vector3 (bottom_water.transform.position.x, bottom_water.transform.position.y - 0.5f, bottom_water.transform.position.z));
			}
		}

		if (col.gameObject.name == "rakovinaCol") {
			// The basin flag is set only if the can is already full on entry. Filling it while
			// inside the trigger does not set it.
			if (water.activeSelf) {
				isCollisionWithRacovina = true;
			}
		}
	}

	void OnTriggerExit2D(Collider2D other) {
		if (other.gameObject.name == "water_bottom") {
			isCollisedWithWater = false; 	
			if (isTouchDown) {
				gameObject.GetComponent<SpriteRenderer> ().sortingOrder = 1;				
			}

		}

		if (other.gameObject.name == "rakovinaCol") {
			isCollisionWithRacovina = false;
		}
	}

	// Update is called once per frame
	void Update () {

	}
}
