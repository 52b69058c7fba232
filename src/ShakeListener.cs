using UnityEngine;

/// <summary>
/// Runs its events when the phone is shaken: the acceleration changes by more than shakeDelta g
/// between two frames. With removeAfterShake set it then removes itself.
/// </summary>
public class ShakeListener : EventListener {
	public bool removeAfterShake;

	private const float shakeDelta = 1.5f;
	private Vector3 lastAcceleration;

	void Update () {
		Vector3 acceleration = Input.acceleration;
		if ((acceleration - lastAcceleration).magnitude > shakeDelta) {
			executeEvents ();
			if (removeAfterShake) {
				Destroy (this);
			}
		}
		lastAcceleration = acceleration;
	}
}
