using UnityEngine;

/// <summary>
/// A ring cell; arrAvailableCells lists the cells a rock on this one may move to.
/// </summary>
public class Level052Cell : MonoBehaviour 
{
	public bool isCollised;
	public GameObject[] arrAvailableCells;
	public string ringColor;
	// Use this for initialization
	void Start () 
	{
	
	}

	// Update is called once per frame
	void Update () 
	{
		
	}
}
