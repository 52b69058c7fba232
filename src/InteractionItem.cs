using UnityEngine;


/// <summary>
/// Класс для удобного взаимодействия с предметами
/// Отправляет сообщение объекту на который кликнули
/// </summary>
public class InteractionItem : MonoBehaviour {
	public bool isActive = true;


	/// <summary>
	/// Does nothing unless hitThroughObject returns an object; then this item is sent
	/// OnTouchListener and the hit object OnItemTouch, both with this item as argument.
	/// </summary>
	private void OnTouchUp (Vector2 pos) {
		if (isActive) {
			GameObject objectTouch = ExtraManager.Instance.hitThroughObject(pos, gameObject);
			if (objectTouch) {
				// DontRequireReceiver lets objects without a handler ignore the message without
				// error.
				gameObject.SendMessage("OnTouchListener", gameObject, SendMessageOptions.DontRequireReceiver);
				objectTouch.SendMessage("OnItemTouch", gameObject, SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
