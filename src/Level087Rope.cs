/*
 * Lets the rope snap onto a circle piece. The trigger callbacks track whether it overlaps an
 * object whose name contains circle_part. On touch release the rope either tweens onto that object
 * and, once the 0.1 s tween ends, reveals the object's bant child, or tweens back to its start
 * position.
 */
using UnityEngine;

public class Level087Rope : MonoBehaviour {

    public bool isCollised = false;
    bool isToPos = false;

	GameObject collisionObj;

    Level087Controller controller;

	Vector3 startPos;

    // Use this for initialization
    void Start ()
    {
		startPos = transform.position;
        controller = FindObjectOfType<Level087Controller>();
    }

    void OnTouchDown (Vector2 pos)
    {
           
    }

	void OnTouchUp ()
    {
	    if (isCollised)
        {
            // The target sits 0.1 to the right of the piece, with y raised by half the rope
            // sprite's height, while the depth stays the rope's own.
            TweenPosition.Begin (gameObject, 0.1f, new Vector3 (collisionObj.transform.position.x + 0.1f, collisionObj.transform.position.y + gameObject.GetComponent<SpriteRenderer> ().bounds.size.y/2, transform.position.z));
            // From here on the trigger handlers ignore contacts, so collisionObj can't change
            // before showBant runs.
            isToPos = true;
            Invoke("showBant",0.1f);

        }
        else
        {
            TweenPosition.Begin (gameObject, 0.2f, startPos);
        }
    }

    void showBant ()
    {
        collisionObj.transform.Find("bant").gameObject.SetActive(true);
        controller.checkBallonState();
        // Both colliders are turned off, so the rope and this piece take no further trigger
        // events.
        gameObject.GetComponent<BoxCollider2D>().enabled = false;
        collisionObj.GetComponent<BoxCollider2D>().enabled = false;
    }

	void OnTriggerEnter2D (Collider2D col) 
    {
		if ((col.gameObject.name.Contains ("circle_part")) && !isToPos)
        {			
			isCollised = true;
			collisionObj = col.gameObject;
		}
	}

	void OnTriggerExit2D (Collider2D col) 
    {
		if ((col.gameObject.name.Contains ("circle_part")) && !isToPos) 
        {
             isCollised = false;
        }

	}

	// Update is called once per frame
	void Update ()
    {
		
	}
}
