/*
 * Shows or hides its own GameObject through the public show and hide methods.
 */
using UnityEngine;

public class HelpPhoneTilt : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}

	public void show () {
		gameObject.SetActive(true);
	}

	public void hide () {
		gameObject.SetActive(false);
	}
}
