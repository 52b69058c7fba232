/*
 * Draggable box for a grid puzzle. On touch-down it draws above other sprites and disables and
 * clears the shared Level096Colliders. While dragged, it claims an empty cell whose name contains
 * 01 when it enters one. On release over a claimed cell it snaps there and takes that cell as its
 * new home, re-enables the colliders at 0.2 s and asks the controller to check at 0.25 s;
 * otherwise it tweens back to its last home.
 */
using UnityEngine;

public class Level096Box : MonoBehaviour {

	public bool isCollised;
	/// <summary>
	/// Name of the claimed cell; OnTriggerExit2D frees a cell only when its name matches.
	/// </summary>
	private string collisedObjName = "  ";
	private GameObject collisedCell;
	private Vector3 startPos;
	private Level096Controller controller;
	// Use this for initialization
	void Start () {
		startPos = this.transform.localPosition;
		controller = FindObjectOfType<Level096Controller> ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTouchDown(Vector2 pos)
	{
		controller.clickAudio.Play ();
		gameObject.GetComponent<SpriteRenderer> ().sortingOrder = 1;
		for (int i = 0; i < gameObject.transform.childCount; i++) {
			gameObject.transform.GetChild(i).GetComponent<SpriteRenderer>().sortingOrder = 1;		
		}

		// Colliders are switched off and their flags cleared, so the flags are set again only by
		// trigger entries after enableColliders runs.
		for (int i = 0; i < controller.arrColliders.Length; i++) {
			controller.arrColliders[i].GetComponent<BoxCollider2D>().enabled = false;
			controller.arrColliders[i].isCollised = false;
		}
		
	}

	void OnTouchUp()
	{
		if (isCollised) {
			// The claimed cell's local x and y become the new home, keeping this box's own z.
			startPos = new Vector3(collisedCell.transform.localPosition.x, collisedCell.transform.localPosition.y, this.transform.localPosition.z);
			Invoke("enableColliders", 0.2f);
			Invoke("checkFinish", 0.25f);
			
		}
		
		TweenPosition.Begin (gameObject, 0.2f, startPos);
		// Drawing order returns to 0 once the 0.2 s tween has finished.
		Invoke ("sortingLayerToDefault", 0.2f);
	}

	private void sortingLayerToDefault()
	{
		gameObject.GetComponent<SpriteRenderer> ().sortingOrder = 0;
		for (int i = 0; i < gameObject.transform.childCount; i++) {
			gameObject.transform.GetChild(i).GetComponent<SpriteRenderer>().sortingOrder = 0;		
		}
	}

	void enableColliders()
	{
		for (int i = 0; i < controller.arrColliders.Length; i++) {
			controller.arrColliders[i].GetComponent<BoxCollider2D>().enabled = true;
		}
	}

	void checkFinish()
	{
		controller.checkFinish ();
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		// Only an empty cell is claimed, and claiming marks it full so a second box cannot take
		// it.
		if (col.gameObject.name.Contains ("01") && col.gameObject.GetComponent<Level096Cell> ().isEmpty) {
			isCollised = true;
			col.gameObject.GetComponent<Level096Cell>().isEmpty = false;
			collisedObjName = col.gameObject.name;
			collisedCell = col.gameObject;
		} 
	}

	void OnTriggerExit2D(Collider2D col)
	{
		// Leaving the claimed cell frees it and clears the stored name, so later exits are ignored
		// until a new claim.
		if (col.gameObject.name == collisedObjName) {
			isCollised = false;
			collisedObjName = string.Empty;
			col.gameObject.GetComponent<Level096Cell>().isEmpty = true;
		}
	}
}
