using UnityEngine;

/// <summary>
/// isEmpty is shared by boxes so two boxes never claim one cell.
/// </summary>
public class Level096Cell : MonoBehaviour {

	public bool isEmpty = true;
	// Use this for initialization
	void Start () {
		isEmpty = true;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
