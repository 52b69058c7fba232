using UnityEngine;

/// <summary>
/// A drop target for a Level050Hex; holds whether it is occupied and by which hex.
/// </summary>
public class Level050Hexagon : MonoBehaviour 
{
	public bool isCollised;
	public GameObject collisedObj;
	// Use this for initialization
	void Start () 
	{
		
	}

	// Update is called once per frame
	void Update () 
	{
		
	}
}
