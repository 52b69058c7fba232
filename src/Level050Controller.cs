/*
 * Judges the hex-linking puzzle, where each Level050Hexagon slot records the hex placed on it.
 * Once every slot is filled, the big collider shows, the magic sound plays, and the board shrinks
 * to nothing before the exit opens. A placed hex calls disableColliders, which turns every slot
 * collider off and back on and checks 0.25 s later.
 */
using UnityEngine;

public class Level050Controller : MonoBehaviour 
{
	public GameObject[] arrHexagons;
	public GameObject bigCollider;
	public LineRenderer lineRenderer;
	public AudioSource magicAudio;
	public AudioSource clickAudio;
	// Use this for initialization
	void Start () 
	{
		
	}

	private void checkFinish()
	{
		int count = 0;
		string colorTemp = string.Empty;
		for (int i = 0; i < arrHexagons.Length; i++) 
		{
			if (arrHexagons [i].GetComponent<Level050Hexagon> ().isCollised) 
			{
				print (i + "  " + arrHexagons [i].GetComponent<Level050Hexagon> ().collisedObj.GetComponent<Level050Hex> ().hexColor);
				// Slots 0 to 2 must hold hexes of one hexColor: slot 0 sets the color, and a
				// mismatch at slot 1 or 2 ends the check. Slots from 3 on only need to be filled.
				if (i == 0) 
				{
					colorTemp = arrHexagons [i].GetComponent<Level050Hexagon> ().collisedObj.GetComponent<Level050Hex> ().hexColor;
					count++;
				}
				else if(i < 3)
				{
					if (colorTemp == arrHexagons [i].GetComponent<Level050Hexagon> ().collisedObj.GetComponent<Level050Hex> ().hexColor) 
					{
						count++;
					}
					else 
					{
						return;
					}
				}
				else 
				{
					count++;
				}

			}
		}

		// An empty slot adds nothing, so with 4 of 5 slots filled the count is 4 and nothing
		// happens.
		if (count == arrHexagons.Length) 
		{
			bigCollider.SetActive (true);
			magicAudio.Play ();
			Invoke ("hideDesk", 1);
		}
	}

	public void disableColliders()
	{
		for (int i = 0; i < arrHexagons.Length; i++) 
		{
			arrHexagons [i].GetComponent<CircleCollider2D> ().enabled = false;
		}
		for (int i = 0; i < arrHexagons.Length; i++) 
		{
			arrHexagons [i].GetComponent<CircleCollider2D> ().enabled = true;
		}
		Invoke ("checkFinish", 0.25f);	
	}

	private void hideDesk()
	{
		TweenScale.Begin (gameObject, 1, Vector3.zero);
		Invoke ("openDoor", 1.25f);
	}

	public void openDoor()
	{
		gameObject.GetComponent<AudioSource> ().Play ();
		GameObject.Find ("Exit").GetComponent<Exit> ().openDelayed_1 ();
	}


	// Update is called once per frame
	void Update () 
	{
	
	}
}
