using UnityEngine;
using System.Collections;

public class Level017Collider : MonoBehaviour {
	
	
	/// <summary>
	/// Cells touched by the probe; Level017Circle reads and clears it.
	/// </summary>
	public ArrayList arrDelItems = new ArrayList();
	
	// Use this for initialization
	void Start () {
	
	}

	void OnTriggerEnter2D(Collider2D col){
		// The Contains check keeps repeated trigger entries from adding a cell twice.
		if (col.gameObject.name.Contains("point") && !arrDelItems.Contains(col.gameObject)) {
			
			arrDelItems.Add(col.gameObject);
			
		}
	}
	
	void OnTriggerExit2D(Collider2D other)
	{
		if (other.gameObject.name == "name_obj") {
			
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
