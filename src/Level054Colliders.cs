using UnityEngine;

/// <summary>
/// A slot trigger that reports whether a block named with "cols" covers it.
/// </summary>
public class Level054Colliders : MonoBehaviour 
{
	public bool isCollised;
	// Use this for initialization
	void Start () 
	{
	
	}

	private void OnTriggerEnter2D(Collider2D col)
	{
		if (col.gameObject.name.Contains ("cols")) 
		{
			isCollised = true;	
		}
	}

	private void OnTriggerExit2D(Collider2D col)
	{
		if(col.gameObject.name.Contains ("cols"))
		{
			isCollised = false;
		}
	}
	// Update is called once per frame
	void Update () 
	{
		
	}
}
