using UnityEngine;

public class Level030Cells : MonoBehaviour {


	/// <summary>
	/// Read by nothing shown here.
	/// </summary>
	public bool isCollised;
	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {

	}
	
}
