/*
 * Child trigger of a Level045Detail piece that remembers the last object with "col" in its name it
 * touched; the parent reads isCollised and collisedObj to pick the slot to snap to.
 */
using UnityEngine;

public class Level045TopCollider : MonoBehaviour 
{
	public bool isCollised;
	public GameObject collisedObj;
	public GameObject colParent;
	// Use this for initialization
	void Start () 
	{
		colParent = gameObject.transform.parent.gameObject;
	}

	private void OnTriggerEnter2D(Collider2D col)
	{
		if (col.gameObject.name.Contains ("col"))
		{
			isCollised = true;
			collisedObj = col.gameObject;
		}
	}

	private void OnTriggerExit2D(Collider2D col)
	{
		// Only leaving the recorded object, matched by name, clears the flag, and collisedObj
		// keeps its value.
		if (col.gameObject.name.Contains ("col") && collisedObj.name == col.gameObject.name) 
		{
			isCollised = false;
		}
	}

	// Update is called once per frame
	void Update () 
	{
		
	}
}
