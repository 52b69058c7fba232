/*
 * While rotate is set, rotates the transform by eulerAngles every physics step; play and stop
 * toggle it.
 */
using UnityEngine;

public class TweenContinuousRotation : MonoBehaviour
{
	public bool rotate = false;
	public Vector3 eulerAngles;


	void FixedUpdate () {
		if (rotate) {
			transform.Rotate(eulerAngles);
		}
	}
	public void play () {
		rotate = true;
	}

	public void stop () {
		rotate = false;
	}
}
