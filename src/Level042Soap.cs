/*
 * Forwards touches to Level042Controller and records whether the soap sits on its matching dish.
 */
using UnityEngine;

public class Level042Soap : MonoBehaviour {

	private Level042Controller controller;
	public bool isTruePos;

	// Use this for initialization
	void Start () {
		controller = FindObjectOfType<Level042Controller> ();
	}
    
	void OnTouchUp ()
	{
		controller.clickToSoap (gameObject);
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		if (col.gameObject.name.Contains ("SoapDish")) {
			print (col.gameObject.name);
			// Matches when this soap's name contains the dish's trueSoupColor. The flag changes
			// only on entering a dish; leaving one does nothing.
			if (gameObject.name.Contains (col.gameObject.GetComponent<Level042SoapDish> ().trueSoupColor)) {
				isTruePos = true;
			} else {
				isTruePos = false;
			}
		}
	}

	void OnTriggerExit2D(Collider2D col)
	{
		if (col.gameObject.name.Contains ("SoupDish")) {
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
