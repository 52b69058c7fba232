using UnityEngine;

/// <summary>
/// One inventory cell: holds at most one item, a child placed at the slot.
/// </summary>
public class InventorySlot : MonoBehaviour {
	private Entity entity;

	public Entity get () {
		return entity;
	}

	public void put (Entity item) {
		entity = item;
		item.transform.SetParent (transform);
		item.transform.localPosition = Vector3.zero;
	}

	/// <summary>
	/// Empties the slot; the item it held is switched off, not destroyed, as scripts still test it
	/// with activeSelf (Level056Controller.cardToLock).
	/// </summary>
	public void remove () {
		entity.gameObject.SetActive (false);
		entity = null;
	}
}
