using UnityEngine;

/// <summary>
/// Goal marker; it is satisfied while an object whose name contains "03" overlaps it.
/// </summary>
public class Level096Colliders : MonoBehaviour {

	public bool isCollised;
	// Use this for initialization
	void Start () {
	
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		if (col.gameObject.name.Contains ("03")) {
			isCollised = true;
		}
	}

	void OnTriggerExit2D(Collider2D col)
	{
		if (col.gameObject.name.Contains ("03")) {
			isCollised = false;
		}
	}

	// Update is called once per frame
	void Update () {
	
	}
}
