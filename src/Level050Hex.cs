/*
 * Draggable hex that links to the first free hexagon slot it overlaps, writing the link on both
 * sides, and pulls two line renderers along with it. Released over a linked slot, it centers
 * there, takes that spot as its new home and asks the controller to check after 0.1 s. Otherwise
 * it returns to where the drag began.
 */
using UnityEngine;

public class Level050Hex : MonoBehaviour 
{
	public GameObject ln1;
	public GameObject ln2;
	public bool isCollised;
	private GameObject collisedObj;
	private Vector3 startPos;
	public string hexColor;
	private Level050Controller controller;
	// Use this for initialization
	void Start () 
	{
		controller = FindObjectOfType<Level050Controller> ();
	}

	private void OnTouchDown(Vector2 pos)
	{
		gameObject.GetComponent<SpriteRenderer> ().sortingOrder = 2;
		// Home is the spot where this drag started, not where the scene placed the hex.
		startPos = transform.position;
		controller.clickAudio.Play ();
	}

	private void OnTouchUp()
	{
		if (isCollised) 
		{
			// The slot's x and y are used with this hex's own z, so its depth is kept.
			startPos = new Vector3 (collisedObj.transform.position.x, collisedObj.transform.position.y, gameObject.transform.position.z);
			gameObject.transform.position = startPos;
			Invoke ("checkFinish", 0.1f);
		}
		else
		gameObject.transform.position = startPos;
		gameObject.GetComponent<SpriteRenderer> ().sortingOrder = 1;
	}

	private void OnTriggerEnter2D(Collider2D col)
	{
		// Slots that already hold a hex are skipped, so through this code a slot gets at most one
		// hex. The hex's own link moves to each free slot it enters.
		if (col.gameObject.name.Contains ("hexagon") && !col.gameObject.GetComponent<Level050Hexagon>().isCollised) 
		{
			this.isCollised = true;
			this.collisedObj = col.gameObject;
			col.gameObject.GetComponent<Level050Hexagon>().isCollised = true;
			col.gameObject.GetComponent<Level050Hexagon>().collisedObj = gameObject;
		}
	}

	private void OnTriggerExit2D(Collider2D col)
	{
		// The link is released only by the hex recorded on that hexagon, matched by name; the hex
		// stays linked if it has already claimed another hexagon.
		if (col.gameObject.name.Contains ("hexagon") && gameObject.name == col.gameObject.GetComponent<Level050Hexagon>().collisedObj.name) 
		{
			if (collisedObj == col.gameObject)
				this.isCollised = false;		
			col.gameObject.GetComponent<Level050Hexagon> ().isCollised = false;
		}
	}

	private void checkFinish()
	{
		controller.disableColliders ();
	}

	// Update is called once per frame
	void Update () 
	{
		// Every frame both lines run from this hex to their own object, so they follow it while it
		// is dragged.
		if(ln1 != null)
		{ln1.GetComponent<LineRenderer> ().SetPosition (0, this.gameObject.transform.position);
		ln1.GetComponent<LineRenderer> ().SetPosition (1, ln1.transform.position);}
		if(ln2 != null)
		{ln2.GetComponent<LineRenderer> ().SetPosition (0, this.gameObject.transform.position);
		ln2.GetComponent<LineRenderer> ().SetPosition (1, ln2.transform.position);}

	}
}
