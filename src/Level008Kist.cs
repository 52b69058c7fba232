/*
 * Each time this dragged object leaves the trigger named "Sawdust", it plays a sound and tweens
 * the sawdust's alpha down by 0.33. After three exits, alpha is 1 - 0.99 = 0.01, which is below
 * 0.3. The sawdust collider is then disabled and scotchInTable appears. Releasing the object
 * tweens it back to its start position.
 */
using UnityEngine;

public class Level008Kist : MonoBehaviour
{
	public GameObject scotchInTable;

    private Vector3 startPos;
	private float alpha = 1f;

	private void Start () 
	{
		startPos = transform.localPosition;
	}

	private void OnTouchDown (Vector2 pos)
	{
		TweenPosition.Begin (gameObject, 0f, transform.localPosition);
	}

	private void OnTouchDrag (Vector2 pos)
	{

	}

	private void OnTriggerEnter2D (Collider2D col)
	{
		if (col.gameObject.name == "Sawdust") {
			
		}
	}

	private void OnTriggerExit2D (Collider2D col)
	{
		if (col.gameObject.name == "Sawdust") {
			gameObject.GetComponent<AudioSource> ().Play ();
			alpha -= 0.33f;
			TweenColor.Begin (col.gameObject, 0.2f, new Color (1, 1, 1, alpha));
			if (alpha < 0.3f) {
				col.gameObject.GetComponent<BoxCollider2D> ().enabled = false;
				scotchInTable.SetActive (true);
			}
		}
	}

	private void OnTouchUp ()
	{
		TweenPosition.Begin (gameObject, 0.3f, startPos);
	}

	private void Update () 
	{

	}
}
