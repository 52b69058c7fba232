/*
 * Makes the towel draggable. Pick-up turns it 90 degrees above other sprites. Each entry into
 * "Puddle" halves the water's scale. Once the halved width drops below 0.2, the water hides after
 * 1 s and the WC is marked empty on the Level004Controller found on "Items".
 */
using UnityEngine;

public class Level004Polotence : MonoBehaviour {

	public GameObject water;
	private Vector3 startPos;
	private bool isCollised;

	// Use this for initialization
	void Start () {
		startPos = transform.position;
	}

	void OnTouchDown (Vector2 pos) {
		gameObject.GetComponent<SpriteRenderer> ().sortingOrder = 1;	
		TweenPosition.Begin (gameObject, 0f, gameObject.transform.position);
		TweenRotation.Begin (gameObject, 0.1f, Quaternion.Euler(0, 0, 90));
	}

	void OnTouchUp() {
		if (!isCollised) {
			TweenRotation.Begin (gameObject, 0.1f, Quaternion.Euler(0, 0, 0));	
			TweenPosition.Begin (gameObject, 0.1f, startPos);
		} else {
			// After puddle contact, no rotation tween runs here, so the towel returns still turned
			// 90 degrees.
			TweenPosition.Begin (gameObject, 0.4f, startPos);
		}
			
		gameObject.GetComponent<SpriteRenderer> ().sortingOrder = 0;
	}

	void OnTriggerEnter2D(Collider2D col) {
		if (col.gameObject.name == "Puddle") {
			isCollised = true;
			// From the first contact on, the towel's home becomes (-1.7, -1.7).
			startPos = new Vector3 (-1.7f, -1.7f, startPos.z);
			// With no parent scaling, a width of 1 goes to 0.5, then 0.25, then 0.125. That third
			// entry passes the check below. The check reads the current scale, which may be
			// mid-tween.
			TweenScale.Begin (water, 0.3f, new Vector3 (water.transform.lossyScale.x / 2, water.transform.lossyScale.y / 2, water.transform.lossyScale.z));
			if (water.transform.lossyScale.x / 2 < 0.2f) {
				Invoke ("hideWater", 1f);
				GameObject.Find ("Items").GetComponent<Level004Controller> ().isWcEmpty = true;
			}

			if (!gameObject.GetComponent<AudioSource> ().isPlaying) {
				gameObject.GetComponent<AudioSource> ().Play ();	
			}
		}
	}

	private void hideWater () {
		water.SetActive (false);	
	}

	void OnTriggerExit2D(Collider2D other) {
		
	}

	// Update is called once per frame
	void Update () {

	}
}
