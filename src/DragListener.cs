using UnityEngine;

/// <summary>
/// Moves its object with the finger, keeping the point where it was grabbed, while isTouch is on.
/// lockX / lockY freeze an axis.
/// </summary>
public class DragListener : MonoBehaviour {
	public bool isTouch = true;
	public bool lockX;
	public bool lockY;

	private Vector3 grabOffset;

	void OnTouchDown (Vector2 pos) {
		// Taken even while isTouch is off, so a handler may switch the drag on in the same press.
		grabOffset = transform.position - Camera.main.ScreenToWorldPoint (pos);
	}

	void OnTouchDrag (Vector2 pos) {
		if (isTouch) {
			Vector3 next = Camera.main.ScreenToWorldPoint (pos) + grabOffset;
			transform.position = new Vector3 (lockX ? transform.position.x : next.x, lockY ? transform.position.y : next.y, transform.position.z);
		}
	}
}
