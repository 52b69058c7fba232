using UnityEngine;

/// <summary>
/// Touch input: sends OnTouchDown / OnTouchDrag / OnTouchUp with the screen position to the topmost
/// object under the pointer; drag and up go to the object that got the press.
/// </summary>
public class ExtraManager : MonoBehaviour {
	public static bool isDesktop = !Application.isMobilePlatform;
	public static ExtraManager Instance;

	private GameObject touched;
	private Vector2 lastPos;

	void Awake () {
		Instance = this;
	}

	void Update () {
		Vector2 pos = Input.mousePosition;
		if (Input.GetMouseButtonDown (0)) {
			touched = hitThroughObject (pos, null);
			send ("OnTouchDown", pos);
		} else if (Input.GetMouseButton (0) && pos != lastPos) {
			send ("OnTouchDrag", pos);
		}
		if (Input.GetMouseButtonUp (0)) {
			send ("OnTouchUp", pos);
			touched = null;
		}
		lastPos = pos;
	}

	private void send (string message, Vector2 pos) {
		if (touched) {
			touched.SendMessage (message, pos, SendMessageOptions.DontRequireReceiver);
		}
	}

	/// <summary>
	/// The topmost object with an enabled collider under the screen point, other than ignore, or
	/// null. Topmost: highest sorting order, then smallest z.
	/// </summary>
	public GameObject hitThroughObject (Vector2 screenPos, GameObject ignore) {
		GameObject top = null;
		foreach (Collider2D col in Physics2D.OverlapPointAll (Camera.main.ScreenToWorldPoint (screenPos))) {
			if (col.gameObject != ignore && (top == null || isAbove (col.gameObject, top))) {
				top = col.gameObject;
			}
		}
		return top;
	}

	private bool isAbove (GameObject a, GameObject b) {
		int orderA = sortingOrder (a);
		int orderB = sortingOrder (b);
		if (orderA != orderB) {
			return orderA > orderB;
		}
		return a.transform.position.z < b.transform.position.z;
	}

	private int sortingOrder (GameObject obj) {
		SpriteRenderer sprite = obj.GetComponent<SpriteRenderer> ();
		return sprite ? sprite.sortingOrder : 0;
	}
}
