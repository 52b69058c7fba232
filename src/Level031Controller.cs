using UnityEngine;

public class Level031Controller : MonoBehaviour {

	public GameObject[] arrIcons;
	public AudioSource magicAudio;
	public AudioSource clickAudio;
	

	// Use this for initialization
	void Start () {

	}

	/// <summary>
	/// An icon counts when upright; a full turn may read back just under 360 or just over 0, so
	/// the angle is rounded first.
	/// </summary>
	public void checkFinish () {
		int rotateCount = 0;
		for (int i = 0; i < arrIcons.Length; i++) {
			if (Mathf.RoundToInt(arrIcons[i].transform.rotation.eulerAngles.z) % 360 == 0) {
				rotateCount++;
			}
		}
		if (rotateCount == arrIcons.Length) {
			// Colliders stay off once solved, so no more taps can turn icons.
			disableColliders();
			Invoke ("hideMinigame", 1f);
			magicAudio.Play ();
		} else {
			// Re-enables taps that each icon turns off when tapped.
			enableColliders();
		}
	}

	public void disableColliders () {
		for (int i = 0; i < arrIcons.Length; i++) {
			arrIcons [i].GetComponent<CircleCollider2D> ().enabled = false;
		}
	}

	public void enableColliders () {
		for (int i = 0; i < arrIcons.Length; i++) {
			arrIcons [i].GetComponent<CircleCollider2D> ().enabled = true;
		}
	}

	void hideMinigame () {
		TweenPosition.Begin (gameObject, 1f, new Vector3 (5f, transform.position.y));
		Invoke ("openDoor", 2f);
	}

	public void openDoor () {
		gameObject.GetComponent<AudioSource>().Play();
		GameObject.Find("Exit").GetComponent<Exit>().openDelayed_1();
	}

	// Update is called once per frame
	void Update () {
	
	}
}
