/*
 * Match that is struck by dragging. Once the drag moves more than 0.2 world units from the touch
 * point while the striking collider touches matchCol, sparks show for 0.2 s and the flame appears
 * 0.2 s after they hide. Release tweens the match home.
 */
using UnityEngine;

public class Level075Match : MonoBehaviour {

	float distance;
	public GameObject sparks;
	public GameObject matchCollider;
	public GameObject fire;
	Vector3 touchDownPos;
	Vector3 touchUpPos;
	Vector3 startPos;
	// Use this for initialization
	void Start () {
		startPos = transform.position;
	}
	
	void OnTouchDown(Vector2 pos)
	{
		// Touch positions are screen points; both ends are converted to world space so the 0.2
		// threshold is in world units.
		touchDownPos = Camera.main.ScreenToWorldPoint ((Vector3)pos);
	}

	void OnTouchDrag(Vector2 pos)
	{
		// Already lit: further drags do nothing.
		if (fire.activeSelf)
			return;

		if (Vector3.Distance (touchDownPos, Camera.main.ScreenToWorldPoint ((Vector3)pos)) > 0.2f&&matchCollider.GetComponent<Level075MatchCol>().isCollised) {
			sparks.SetActive (true);
			Invoke ("hideSparks", 0.2f);
		}
	}

	void OnTouchUp()
	{
		TweenPosition.Begin (gameObject, 0.2f, startPos);
	}

	void hideSparks()
	{
		sparks.SetActive (false);
		Invoke ("showFire", 0.2f);
	}

	void showFire()
	{
		fire.SetActive (true);
	}

	// Update is called once per frame
	void Update () {
		
	}
}
