/*
 * Zooms a tapped password object and puts it back. clickToPass stores the object's scale and
 * position, draws it in front, tweens it to scale 1 at (0, 1, -1) and turns passCollider on.
 * Calling it with null tweens the stored object back and hides passCollider. paintToBottom slides
 * the paint down to y -0.35.
 */
using UnityEngine;

public class Level068Controller : MonoBehaviour {

	public GameObject passCollider;
	public GameObject paint;
	private GameObject password;
	private Vector3 startPassScale;
	private Vector3 startPassPos;
	public AudioSource clickAudio;
	
	void Start () {
		
	}

	public void clickToPass(GameObject pass) {
		clickAudio.Play ();
		// The null call relies on an earlier non-null call, since password is unset until then.
		if (pass == null) {
			TweenScale.Begin(password, 0.2f, startPassScale);
			TweenPosition.Begin(password, 0.2f, startPassPos);
			passCollider.SetActive (false);
			password.GetComponent<SpriteRenderer>().sortingOrder = 0;
			return;
		}

		passCollider.SetActive (true);
		password = pass;
		password.GetComponent<SpriteRenderer>().sortingOrder = 1;
		// The scale and position are saved before the tweens start, so the restore returns to the
		// true pre-zoom values.
		startPassScale = pass.transform.localScale;
		startPassPos = pass.transform.position;

		TweenScale.Begin (pass, 0.2f, Vector3.one);
		TweenPosition.Begin (password, 0.2f, new Vector3(0, 1f, -1));
	}

	public void paintToBottom() {
		TweenPosition.Begin (paint, 0.5f, new Vector3(paint.transform.position.x, -0.35f, paint.transform.position.z));
	}

	void Update () {
		
	}
}
