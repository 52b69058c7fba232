using UnityEngine;

/// <summary>
/// The scene's inventory: its slots, and the active entity, the item last used on a scene object.
/// </summary>
public class Inventory : MonoBehaviour {
	public InventorySlot[] getEntity;
	[HideInInspector]
	public Entity activeEntity;

	/// <summary>
	/// Puts the item into the first empty slot.
	/// </summary>
	public void put (Entity item) {
		for (int i = 0; i < getEntity.Length; i++) {
			if (getEntity[i].get () == null) {
				getEntity[i].put (item);
				return;
			}
		}
	}

	/// <summary>
	/// Takes the used item away: its slot is emptied and the item switched off.
	/// </summary>
	public void removeActiveEntity () {
		activeEntity.transform.parent.GetComponent<InventorySlot> ().remove ();
	}
}
