/*
 * Turns icons in linked pairs: a release starts this icon and, on its first turning frame, its
 * secondIcon. Each frame adds rotateSpeed degrees until the rounded angle is a multiple of 45; the
 * icon then snaps, stops and asks the controller to check. With the default of 3, a turn from 0
 * stops after 15 frames at 45.
 */
using UnityEngine;

public class Level031Icon : MonoBehaviour {



	public bool isRotate;
	public bool isRotateSecond;
	private Level031Controller controller;
	public GameObject secondIcon;
	public float rotateSpeed = 3f;

	// Use this for initialization
	void Start () {
		controller = FindObjectOfType<Level031Controller> ();
	}
	
	void OnTouchUp () {
		rotateTwoIcon ();
		controller.disableColliders ();
		controller.clickAudio.Play ();
	}

	public void rotateTwoIcon () {
		isRotate = true;
		isRotateSecond = true;
	}

	// Update is called once per frame
	void Update () {
		if (isRotate) {
			gameObject.transform.rotation = Quaternion.Euler(new Vector3(0f, 0f, transform.rotation.eulerAngles.z + rotateSpeed));
			if (isRotateSecond) {
				secondIcon.GetComponent<Level031Icon>().isRotate = true;
				isRotateSecond = false;
			}
			if (Mathf.RoundToInt(transform.rotation.eulerAngles.z) % 45 == 0) {
				gameObject.transform.rotation = Quaternion.Euler(new Vector3(0f, 0f, Mathf.RoundToInt(transform.rotation.eulerAngles.z)));
				isRotate = false;
				controller.checkFinish();
			}
		}
	}
}
