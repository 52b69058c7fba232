/*
 * Holds the color palette and ends the color puzzle when every Level048Icon reports its true
 * color. It then plays the magic sound, turns off all icon colliders so the colors can no longer
 * change, and opens the exit after 1 s.
 */
using UnityEngine;
using System.Collections;

public class Level048Controller : MonoBehaviour 
{
	public GameObject[] arrIcons;
	public Color[] arrColors;
	public ArrayList arrStartColors = new ArrayList();
	public AudioSource magicAudio;
	public AudioSource clickAudio;
	// Use this for initialization
	void Start () 
	{
	
	}

	/// <summary>
	/// Awake runs before any icon's Start, so the pool copy arrStartColors is full when the icons
	/// draw their start colors from it.
	/// </summary>
	void Awake ()
	{
		for (int i = 0; i < arrColors.Length; i++) 
		{
			arrStartColors.Add (arrColors [i]);
		}
	}
	// Update is called once per frame
	void Update () 
	{
		
	}

	public void checkFinish()
	{		
		int count = 0;
		for (int i = 0; i < arrIcons.Length; i++) 
		{
			if (arrIcons [i].GetComponent<Level048Icon> ().isTrueColor) 
			{
				count++;
			}
		}
		if (count == arrIcons.Length)
		{
			magicAudio.Play ();
			for (int i = 0; i < arrIcons.Length; i++) 
			{
				arrIcons [i].GetComponent<CircleCollider2D> ().enabled = false;
			}
			Invoke ("openDoor", 1);
		}
	}

	public void openDoor()
	{
		gameObject.GetComponent<AudioSource> ().Play ();
		GameObject.Find ("Exit").GetComponent<Exit> ().openDelayed_1 ();
	}
}
