using UnityEngine;

/// <summary>
/// Scene item that goes into the first free inventory slot: by a tap while clickToPickUp is on, or
/// by PickUp(). From its slot it is dragged onto a scene object and used there (InteractionItem);
/// released, it goes back to its slot unless the level took it.
/// </summary>
public class Entity : EventListener {
	public bool clickToPickUp = true;

	private bool isPicked;

	public void clickToPickUpTurnOn () {
		clickToPickUp = true;
	}

	public void clickToPickUpTurnOff () {
		clickToPickUp = false;
	}

	/// <summary>
	/// Puts the item into the inventory and runs its events (the level's pick-up handler).
	/// </summary>
	public void PickUp () {
		isPicked = true;
		FindObjectOfType<Inventory> ().put (this);
		gameObject.AddComponent<DragListener> ();
		// Off until the next press, so the tap that picked the item up uses it on nothing.
		gameObject.AddComponent<InteractionItem> ().isActive = false;
		executeEvents ();
	}

	void OnTouchDown () {
		if (isPicked) {
			GetComponent<InteractionItem> ().isActive = true;
		}
	}

	void OnTouchUp () {
		if (isPicked) {
			transform.localPosition = Vector3.zero;
		} else if (clickToPickUp) {
			PickUp ();
		}
	}

	/// <summary>
	/// Sent by InteractionItem when the item is released on a scene object: it becomes the active
	/// entity, the one removeActiveEntity takes.
	/// </summary>
	void OnTouchListener (GameObject item) {
		FindObjectOfType<Inventory> ().activeEntity = this;
	}
}
