/*
 * Holds one figure's state, match keys and crest for Level035Controller.
 */
using UnityEngine;

public class Level035Figure : MonoBehaviour {

	public bool isSeleted;

	public bool isActive;

	public string figureColor;

	public string figureType;

	public GameObject crest;

	void Start ()
	{

	}

	void Update ()
	{

	}

}
