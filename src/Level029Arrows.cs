/*
 * Rotates whichever piece was last handed over by setParent: each tap adds 90° about z, wrapping
 * back to 0 once the sum reaches 360. It then parks the arrow 0.2 units below the piece, or above
 * it when below would land under y = -1.1.
 */
using UnityEngine;

public class Level029Arrows : MonoBehaviour {


	public GameObject pieces;

	// Use this for initialization
	void Start () {
	
	}

	public void setParent (GameObject piece) {
		pieces = piece;
	}

	void OnTouchDown (Vector2 pos) {
		// Example: at 270°, 270 + 90 = 360, so the piece is set to 0 rather than 360.
		if (pieces.transform.rotation.eulerAngles.z + 90f == 360f) {
			TweenRotation.Begin(pieces, 0f, Quaternion.Euler(new Vector3(0f, 0f, 0f)));
		} else {
			TweenRotation.Begin(pieces, 0f, Quaternion.Euler(new Vector3(0f, 0f, pieces.transform.rotation.eulerAngles.z + 90f)));
		}
		transform.position = new Vector3 (pieces.transform.position.x, pieces.transform.position.y - pieces.GetComponent<SpriteRenderer> ().bounds.size.y / 2 - 0.2f, transform.position.z);
		if (transform.position.y < -1.1f) {
			transform.position = new Vector3 (pieces.transform.position.x, pieces.transform.position.y + pieces.GetComponent<SpriteRenderer> ().bounds.size.y / 2 + 0.2f, transform.position.z);
		} else {
			transform.position = new Vector3 (pieces.transform.position.x, pieces.transform.position.y - pieces.GetComponent<SpriteRenderer> ().bounds.size.y / 2 - 0.2f, transform.position.z);
		}
	}

	void OnTouchUp () {
	}

	// Update is called once per frame
	void Update () {
	
	}
}
