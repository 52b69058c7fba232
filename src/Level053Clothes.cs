/*
 * Drag item for the washing basin. The object named "Powder", dropped on the Basin, turns on the
 * powder effect, which becomes foam 0.5 s later. Any other item dropped there once the foam shows
 * is counted in clothesCount and hidden. A drop elsewhere, or before the foam appears, tweens back
 * to the start.
 */
using UnityEngine;

public class Level053Clothes : MonoBehaviour 
{
	private bool isCollised;
	private Vector3 startPos;
	public GameObject powder;
	public GameObject foam;
	private Level053Controller controller;
	private int startOrderInLayer;
	// Use this for initialization
	void Start () 
	{
		startPos = transform.position;
		controller = FindObjectOfType<Level053Controller> ();
		startOrderInLayer = gameObject.GetComponent<SpriteRenderer> ().sortingOrder;
	}

	private void OnTouchDown(Vector2 pos)
	{
		controller.clickAudio.Play ();
		// The item is raised 2 sorting orders while held and put back on release.
		gameObject.GetComponent<SpriteRenderer> ().sortingOrder = startOrderInLayer + 2;
	}

	private void OnTouchUp()
	{
		gameObject.GetComponent<SpriteRenderer> ().sortingOrder = startOrderInLayer;
		if (isCollised) 
		{
			if (gameObject.name == "Powder") 
			{
				powder.SetActive (true);
				Invoke ("disablePowder", 0.5f);
				gameObject.SetActive (false);
				controller.audioWaterDrop.Play ();
			}
			else if (foam.activeSelf) 
			{
				// Level053Controller.womanWithGlowes waits for this count to reach 4.
				controller.clothesCount++;
				gameObject.SetActive (false);
				controller.audioWater.Play ();
			}
			else 
			{
				TweenPosition.Begin (gameObject, 0.3f, startPos);
			}
		} 
		else 
		{
			TweenPosition.Begin (gameObject, 0.3f, startPos);
		}
	}

	private void disablePowder()
	{
		powder.SetActive (false);
		foam.SetActive (true);
	}

	private void OnTriggerEnter2D(Collider2D col)
	{
		if (col.gameObject.name == "Basin") 
		{
			isCollised = true;
		}
	}

	private void OnTriggerExit2D(Collider2D other)
	{
		if (other.gameObject.name == "Basin") 
		{
			isCollised = false;
		}
	}

	// Update is called once per frame
	void Update () 
	{
		
	}
}
