using UnityEngine;

/// <summary>
/// Board cell; busy when filled, blocked or holding the ball.
/// </summary>
public class Level043Hexagon : MonoBehaviour 
{
	public bool isBusy;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
