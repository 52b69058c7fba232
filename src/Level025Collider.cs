using UnityEngine;

public class Level025Collider : MonoBehaviour {

    /// <summary>
    /// Slot state: whether a cell occupies it, which one, and the angle cells snap to.
    /// </summary>
    public bool isCollised;
    public GameObject collisedObj;
    public float colliderAngle;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
