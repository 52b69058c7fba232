/*
 * Pushes the Rigidbody2D each physics step with arrow-key input on desktop or device tilt
 * elsewhere, scaled by power, zeroing any axis whose flag is off.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody2D))]
public class AccelerometerListener : MonoBehaviour {
	private bool isDesktop;
	public bool isX = true;
	public bool isY = true;
	public float power = 1;

	Vector2 force = new Vector3(0, 0);

	void Awake () {
		isDesktop = ExtraManager.isDesktop;
	}

	void FixedUpdate () {
		if (isDesktop) {
			force = Vector2.zero;
			if (Input.GetKey(KeyCode.LeftArrow)) {
				force.x = -power;
			}
			// Right is checked after Left, so holding both gives +power; Down likewise beats Up.
			if (Input.GetKey(KeyCode.RightArrow)) {
				force.x = power;
			}
			if (Input.GetKey(KeyCode.UpArrow)) {
				force.y = power;
			}
			if (Input.GetKey(KeyCode.DownArrow)) {
				force.y = -power;
			}
		} else {
			force = Input.acceleration * power;
		}
		if (!isX) {
			force.x = 0;
		}
		if (!isY) {
			force.y = 0;
		}
		// Force is added every physics step, so its effect does not depend on the frame rate.
		GetComponent<Rigidbody2D>().AddForce(force);
	}
}
