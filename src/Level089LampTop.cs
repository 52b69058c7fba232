/*
 * Lets the lamp top be dragged, and it springs back to its start half a second after release.
 * While it overlaps the lampCollider object the key's collider is off, and the key is also hidden
 * if the light is off. Both are restored on exit.
 */
using UnityEngine;

public class Level089LampTop : MonoBehaviour {

    public GameObject key;
    public GameObject light1;


    Vector3 startPos;

    // Use this for initialization
    void Start ()
    {
       
        startPos = transform.position;
    }

	void OnTouchDown(Vector2 pos)
    {
        // Cancelling the pending return stops a re-grab within 0.5 s from snapping back, and the
        // zero-length tween retargets any running return tween to the current position.
        CancelInvoke();
        TweenPosition.Begin(gameObject, 0.0f, transform.position);
    }

	void OnTouchUp()
    {
        Invoke ("toStartPos", 0.5f);
    }

	void toStartPos ()
    {
        TweenPosition.Begin(gameObject, 0.2f, startPos);
    }

	void OnTriggerEnter2D(Collider2D col) 
    {
		if ((col.gameObject.name == "lampCollider") && key.activeSelf)
        {
            if (!light1.activeSelf)
            {
                key.GetComponent<BoxCollider2D>().enabled = false;
                key.SetActive(false);
            }
            else
            {
                key.GetComponent<BoxCollider2D>().enabled = false;
            }
		}
	}

	void OnTriggerExit2D(Collider2D col) 
    {
		if ((col.gameObject.name == "lampCollider"))
        {
			key.SetActive(true);
            key.GetComponent<BoxCollider2D>().enabled = true;
		}
	}

	// Update is called once per frame
	void Update () 
    {
		
	}
}
