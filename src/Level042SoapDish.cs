using UnityEngine;

/// <summary>
/// Holds the name fragment a soap must contain to be correct on this dish.
/// </summary>
public class Level042SoapDish : MonoBehaviour {

	public string trueSoupColor;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
