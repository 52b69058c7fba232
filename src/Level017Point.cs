using UnityEngine;

/// <summary>
/// Board cell state: isCollised marks a peg over it, collisionObj says which.
/// </summary>
public class Level017Point : MonoBehaviour {
	
	public bool isCollised;
	
	public GameObject collisionObj;
	public string collisionObjName;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
