/*
 * Passes a touch on this cell to Level040Controller.clickToCell and exposes flags for that
 * controller.
 */
using UnityEngine;

public class Level040Cell : MonoBehaviour {

	private Level040Controller controller;

	public bool isBusy;

	public bool isCollisedWithBall;

	public bool isStartPos;

	void Start ()
	{
		controller = FindObjectOfType<Level040Controller> ();
	}

	void OnTouchDown (Vector2 pos)
	{
		controller.clickToCell (gameObject);
	}

	void Update ()
	{

	}

}
