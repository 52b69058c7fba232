using UnityEngine;

/// <summary>
/// Holds no logic for this level.
/// </summary>
public class Level070Controller : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
