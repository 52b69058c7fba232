/*
 * Swaps the loose rope for the rope pieces in the shkaf. Once those are shown, the active
 * inventory item used in bateriesToLebedka is removed and the shkaf slides 0.8 units right over 2
 * s with its sound. The exit opens 2.2 s after the move starts.
 */
using UnityEngine;

public class Level047Controller : MonoBehaviour 
{
	public GameObject rope;
	public GameObject ropeInShkaf;
	public GameObject shkaf;
	public GameObject ropeInShkaf2;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}

	public void ropeToShkaf()
	{
		rope.SetActive (false);
		ropeInShkaf.SetActive (true);
		ropeInShkaf2.SetActive (true);
	}

	public void bateriesToLebedka()
	{
		// If ropeToShkaf has not run, the item stays in the inventory and nothing moves.
		if (ropeInShkaf.activeSelf) 
		{
			FindObjectOfType<Inventory> ().removeActiveEntity ();
			Invoke ("moveShkaf", 0.5f);
		}
	}

	private void moveShkaf()
	{
		TweenPosition.Begin (shkaf, 2, new Vector3(shkaf.transform.position.x+0.8f, shkaf.transform.position.y, shkaf.transform.position.z));
		shkaf.GetComponent<AudioSource> ().Play ();
		Invoke ("openDoor",2.2f);
	}

	public void openDoor()
	{
		shkaf.GetComponent<AudioSource> ().Stop ();
		gameObject.GetComponent<AudioSource> ().Play ();
		GameObject.Find ("Exit").GetComponent<Exit> ().openDelayed_1 ();
	}
}
