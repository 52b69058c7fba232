/*
 * Rock that, on a tap, moves toward a free neighbor of the ring cell it overlaps and marks whether
 * that cell's ringColor appears in its own name. Its triggers keep each cell's isCollised in step
 * with whether a rock covers it, and remember the last ring entered. Only a move onto a matching
 * cell schedules the controller's check, 0.5 s later.
 */
using UnityEngine;

public class Level052Rock : MonoBehaviour 
{
	private GameObject colisedRing;
	public bool isTrueColor;
	private Level052Controller controller;
	// Use this for initialization
	void Start () 
	{
		controller = FindObjectOfType<Level052Controller> ();
	}

	private void OnTouchDown(Vector2 pos)
	{
		controller.clickAudio.Play ();
		// Every free cell in the list starts a tween and sets isTrueColor, so the last free cell
		// in the list decides the flag.
		for (int i = 0; i < colisedRing.GetComponent<Level052Cell> ().arrAvailableCells.Length; i++) 
		{
			if (!colisedRing.GetComponent<Level052Cell> ().arrAvailableCells [i].GetComponent<Level052Cell>().isCollised) 
			{
				TweenPosition.Begin (gameObject, 0.3f, new Vector3 (colisedRing.GetComponent<Level052Cell> ().arrAvailableCells [i].transform.position.x, colisedRing.GetComponent<Level052Cell> ().arrAvailableCells [i].transform.position.y, transform.position.z));
				if (gameObject.name.Contains (colisedRing.GetComponent<Level052Cell> ().arrAvailableCells [i].GetComponent<Level052Cell> ().ringColor)) 
				{
					isTrueColor = true;
					Invoke ("checkFinish", 0.5f);
				}
				else 
				{
					isTrueColor = false;
				}
			}
		}
	}

	private void checkFinish()
	{
		controller.checkFinish ();
	}

	private void OnTouchUp()
	{
		
	}

	private void OnTouchDrag(Vector2 pos)
	{

	}

	/// <summary>
	/// colisedRing must be set by an overlap before the first tap, because OnTouchDown reads it.
	/// </summary>
	private void OnTriggerEnter2D(Collider2D col)
	{
		if (col.gameObject.name.Contains ("Ring")) 
		{
			colisedRing = col.gameObject;
			colisedRing.GetComponent<Level052Cell> ().isCollised = true;
		}
	}

	private void OnTriggerExit2D(Collider2D col)
	{
		if (col.gameObject.name.Contains ("Ring"))
		{
			col.gameObject.GetComponent<Level052Cell> ().isCollised = false;
		}
	}

	// Update is called once per frame
	void Update () 
	{
		
	}
}
