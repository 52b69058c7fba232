/*
 * Carries the mark flag that Level034Controller sets and scans for swaps.
 */
using UnityEngine;

public class Level034Stone : MonoBehaviour {

	public bool isActivated;



	void Start ()
	{

	}

	void Update ()
	{

	}

}
