/*
 * Hexagon tile that turns 60 degrees per tap and reports to Level046Controller 0.5 s later. With
 * int bounds Random.Range excludes the top index, so the start angle is one of 0, 60, 120, 180,
 * 240 or 300.
 */
using UnityEngine;

public class Level046Hexagon : MonoBehaviour 
{
	Quaternion startRot;
	private int[] arrRorations = new int[]{ 0, 60, 120, 180, 240, 300, 0 };
	private float angle;
	private Level046Controller controller;
	// Use this for initialization
	void Start () 
	{
		startRot = transform.rotation;
		angle = arrRorations [Random.Range (0, arrRorations.Length - 1)];
		transform.rotation = Quaternion.Euler (new Vector3 (0, 0, angle));
		controller = FindObjectOfType<Level046Controller> ();
	}

	private void OnTouchDown(Vector2 pos)
	{
		// Taps are ignored while the tile turns; checkFinish turns the collider back on.
		gameObject.GetComponent<CircleCollider2D> ().enabled = false;
		controller.clickAudio.Play ();
		angle += 60;
		// From 300 the angle becomes 360, which is the same rotation as 0. So the tween goes to
		// 359 and postRotate sets 0 at 0.31 s, just after the 0.3 s tween ends.
		if (angle >= 359)
		{			
			TweenRotation.Begin (gameObject, 0.3f, Quaternion.Euler (new Vector3 (0, 0, 359)));
			Invoke ("postRotate", 0.31f);
		}
		else 
		{
			TweenRotation.Begin (gameObject, 0.3f, Quaternion.Euler (new Vector3 (0, 0, angle)));
		}

		Invoke ("checkFinish", 0.5f);
	}

	private void postRotate()
	{
		angle = 0;
		TweenRotation.Begin (gameObject, 0, Quaternion.Euler (new Vector3 (0, 0, angle)));
	}

	private void checkFinish()
	{
		gameObject.GetComponent<CircleCollider2D> ().enabled = true;
		controller.checkFinish ();
	}

	private void OnTouchUp()
	{
		
	}

	// Update is called once per frame
	void Update () 
	{
		
	}
}
