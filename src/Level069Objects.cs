/*
 * Draggable items for the dress-up round. Triggers track overlap with the object named Gentleman.
 * On release over him, an item is accepted only if the dialog currently shows its match. Then the
 * worn version appears, the item hides, and the shown entry is removed from the controller's list
 * before the next request is picked. Any other release tweens the item back.
 */
using UnityEngine;

public class Level069Objects : MonoBehaviour {

	/// <summary>
	/// Set while this item overlaps Gentleman; read on release.
	/// </summary>
	bool isCollised;
	Vector3 startPos;
	Level069Controller controller;

	// Use this for initialization
	void Start () {
		// Assumes exactly one Level069Controller in the scene.
		controller = FindObjectOfType<Level069Controller> ();
		// Home position for every rejected release.
		startPos = transform.localPosition;
	}

	void OnTouchDown(Vector2 pos)
	{
		controller.clickAudio.Play ();
		gameObject.GetComponent<SpriteRenderer> ().sortingOrder = 1;
	}

	void OnTouchUp()
	{
		gameObject.GetComponent<SpriteRenderer> ().sortingOrder = 0;

		if (isCollised) {
			// The name must match exactly and the paired dialog object must be active, so dropping
			// the hat while the scarf is requested falls through to the return tween.
			if (gameObject.name == "FetHat" && controller.fetHatInDialog.activeSelf) {
				controller.headFet.SetActive (true);
				gameObject.SetActive (false);

				controller.arrObjInDialog [controller.index].SetActive (false);
				// RemoveAt shifts later entries down, so index points at the wrong entry until
				// showObject picks a new one 0.3 s later.
				controller.arrObjInDialog.RemoveAt (controller.index);
				Invoke ("showNextObj", 0.3f);
				return;
			} 
		
			if (gameObject.name == "Scarf" && controller.scarfInDialog.activeSelf) {
				controller.headScarf.SetActive (true);
				gameObject.SetActive (false);

				controller.arrObjInDialog [controller.index].SetActive (false);
				controller.arrObjInDialog.RemoveAt (controller.index);
				Invoke ("showNextObj", 0.3f);
				return;
			}

			if (gameObject.name == "Cane_1" && controller.trostinDialog.activeSelf) {
				controller.trostHand.SetActive (true);
				gameObject.SetActive (false);

				controller.arrObjInDialog [controller.index].SetActive (false);
				controller.arrObjInDialog.RemoveAt (controller.index);
				Invoke ("showNextObj", 0.3f);
				return;
			}



			TweenPosition.Begin (gameObject, 0.3f, startPos);
			return;
		} else {
			TweenPosition.Begin (gameObject, 0.3f, startPos);
		}
	}

	void showNextObj()
	{
		// Pick another request while any remain; after the last item the magic and exit sequence
		// starts.
		if (controller.arrObjInDialog.Count > 0) {
			controller.showObject ();
		} else {
			controller.playMagic ();
		}
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		if (col.gameObject.name=="Gentleman") {
			isCollised = true;
		}
	}

	void OnTriggerExit2D(Collider2D col)
	{
		if (col.gameObject.name=="Gentleman") {
			isCollised = false;
		}	
	}

	void Update () {
		
	}
}
