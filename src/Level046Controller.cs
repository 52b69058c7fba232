/*
 * Finishes the hexagon rotation puzzle. When every hexagon's z angle reads exactly 0, it shows the
 * big collider, plays the magic sound, slides itself to x = 5 after 0.8 s and opens the exit 1.2 s
 * later.
 */
using UnityEngine;

public class Level046Controller : MonoBehaviour 
{
	public GameObject[] arrHexagons;
	public GameObject bigCollider;
	public AudioSource clickAudio;
	public AudioSource magicAudio;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}

	public void checkFinish()
	{
		int count = 0;
		for (int i = 0; i < arrHexagons.Length; i++) 
		{
			// Exact equality holds because Level046Hexagon sets a full turn back to 0 instead of
			// leaving it at 360.
			if (arrHexagons [i].transform.rotation.eulerAngles.z == 0) 
			{
				count++;
			}
		}

		if (count == arrHexagons.Length) 
		{
			bigCollider.SetActive (true);
			magicAudio.Play ();
			Invoke ("hideDesk", 0.8f);
		}
	}

	private void hideDesk()
	{
		TweenPosition.Begin (gameObject, 1, new Vector3 (5, 0, 0));
		Invoke ("openDoor", 1.2f);
	}

	public void openDoor()
	{
		gameObject.GetComponent<AudioSource> ().Play ();
		GameObject.Find ("Exit").GetComponent<Exit> ().openDelayed_1 ();
	}
}
