/*
 * Tilting the device switches between two text objects by scaling their height.
 */
using UnityEngine;

public class Level073Toolbar : MonoBehaviour {

	public GameObject textPassword;
	public GameObject textNumber;
	float scale;
	// Use this for initialization
	void Start () {
		
	}

	void FixedUpdate()
	{
	}

	void Update () {
		// Each frame moves scale 0.05 toward 1 while accelerometer y is at least 0.5, and toward 0
		// otherwise, so a full switch takes 20 frames.
		if (Input.acceleration.y >= 0.5f)
			scale+=0.05f;
		else
			scale-=0.05f;

		if (scale > 1)
			scale = 1;
		if (scale < 0)
			scale = 0;
	
		// The two vertical scales always add up to 1.
		textNumber.transform.localScale = new Vector3 (1, scale, 1);
		textPassword.transform.localScale = new Vector3 (1, 1-scale, 1);

	}
}
