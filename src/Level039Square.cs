/*
 * Uncovers this cell on touch release. A bomb blocks input with bigCollider and starts the
 * controller's restart 0.3 seconds later, while a safe cell asks for a finish check.
 */
using UnityEngine;

public class Level039Square : MonoBehaviour {

	public bool isBomb;

	private Level039Controller controller;

	void Start ()
	{
		controller = FindObjectOfType<Level039Controller> ();
	}

	void OnTouchUp ()
	{
		gameObject.GetComponent<SpriteRenderer> ().sortingOrder = 0;
		controller.clickAudio.Play();
		if (isBomb) {
			controller.bigCollider.SetActive (true);
			Invoke ("boom", .3f);
		} else {
			controller.checkFinish ();
		}
	}

	private void boom ()
	{
		controller.rotateScreenLeft ();
		controller.boomAudio.Play ();
	}

	void Update ()
	{
	}

}
