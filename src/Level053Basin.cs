using UnityEngine;

public class Level053Basin : MonoBehaviour 
{
	private Vector3 startPos;
	private Vector3 dushPos;
	public GameObject water;
	private bool isCollisedWithDush;
	// Use this for initialization
	void Start () 
	{
		startPos = transform.position;
	}

	/// <summary>
	/// Plays the basin's sound when the drag starts.
	/// </summary>
	private void OnTouchDown(Vector2 pos)
	{
		gameObject.GetComponent<AudioSource> ().Play ();
	}

	private void OnTouchUp()
	{
		if (isCollisedWithDush) 
		{
			TweenPosition.Begin (gameObject, 0.2f, dushPos);
			gameObject.GetComponent<BoxCollider2D>().enabled = false;
			// Two calls toggle the water: on at 0.3 s, off at 2.3 s.
			Invoke ("showWater", 0.3f);
			Invoke ("showWater", 2.3f);
		}
		else
		TweenPosition.Begin (gameObject, 0.3f, startPos);
	}

	private void showWater()
	{
		water.SetActive (!water.activeSelf);

		// When the water goes off, the filled basin goes back to its start with its collider on (the
		// clothes' "Basin" target) and its drag off, so it stays there.
		if (!water.activeSelf) 
		{
			gameObject.GetComponent<BoxCollider2D>().enabled = true;
			gameObject.GetComponent<DragListener> ().isTouch = false;
			TweenPosition.Begin (gameObject, 0.2f, startPos);
		}
	}

	private void OnTriggerEnter2D(Collider2D col)
	{
		if (col.gameObject.name == "basinCollider") 
		{
			isCollisedWithDush = true;
			dushPos = col.gameObject.transform.position;
		}
	}

	private void OnTriggerExit2D(Collider2D other)
	{
		if (other.gameObject.name == "basinCollider") 
		{
			isCollisedWithDush = false;
		}
	}

	// Update is called once per frame
	void Update () 
	{
		
	}
}
