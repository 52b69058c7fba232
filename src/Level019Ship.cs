/*
 * Rotates the piece 90 degrees on each tap and disables its collider for 0.58 s so that taps
 * cannot overlap a turn. If a coin touches it mid-turn, all pending invokes are cancelled and it
 * rotates back to the rotation saved when the collider was last re-enabled.
 */
using UnityEngine;

public class Level019Ship : MonoBehaviour {
	private Quaternion previosRot;
	private Level019Controller controller;
	void Start () {
		previosRot = transform.rotation;
		controller = FindObjectOfType<Level019Controller>();
	}
	void OnTouchUp() {
		GetComponent<CircleCollider2D> ().enabled = false;
		Invoke ("enableCollider", 0.58f);
		controller.click.Play ();
		// Euler z is reported in 0..360, so at z = 270 the sum is 360; the tween then goes to
		// 359.9 and rotatePost snaps it to 0 after 0.55 s.
		if (gameObject.transform.rotation.eulerAngles.z + 90 == 360 || gameObject.transform.rotation.eulerAngles.z + 90 == 0) {
			TweenRotation.Begin (gameObject, 0.5f, Quaternion.Euler (new Vector3 (0, 0, 359.9f)));
			Invoke ("rotatePost", 0.55f);
		} else
			TweenRotation.Begin (gameObject, 0.5f, Quaternion.Euler (new Vector3 (0, 0, gameObject.transform.rotation.eulerAngles.z + 90)));
	}
	void rotatePost()
	{
		TweenRotation.Begin (gameObject, 0f, Quaternion.Euler (new Vector3 (0, 0, 0)));
	}
	void enableCollider()
	{
		GetComponent<CircleCollider2D> ().enabled = true;
		// This is the only place previosRot changes after Start, so it holds the rotation reached
		// at the end of the last uninterrupted turn.
		previosRot = transform.rotation;
	}
	void OnTriggerEnter2D(Collider2D col) {
		if (col.gameObject.name.Contains ("coin")) {
			// Drops every pending invoke, including enableCollider and rotatePost, before
			// restoring and rescheduling.
			CancelInvoke ();
			TweenRotation.Begin (gameObject, 0.2f, previosRot);
			Invoke ("enableCollider", 0.25f);
		}
	}
	void OnTriggerExit2D(Collider2D other) {
		if (other.gameObject.name == "name_obj") {
		}
	}
	void Update () {
		
	}
}
