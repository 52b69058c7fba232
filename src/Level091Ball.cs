/*
 * Moves the ball across a grid by swipes until it reaches the nearest orange square in that
 * direction. Each move method clears the probe collider's list, rotates the probe to face the
 * swipe, activates it and disables swipeCollider, and move runs 0.1 s later to read what the probe
 * touched. move picks the closest square, tweens the ball to the cell beside it with a duration
 * scaled by distance, and stopBall re-enables swiping afterwards. Touching a lunka object while
 * moving hides it and asks the controller to check for the finish.
 */
using System.Collections.Generic;
using UnityEngine;

public class Level091Ball : MonoBehaviour {

    public GameObject ballCollider;

    public bool isSwipeLeft = false;
    public bool isSwipeRight = false;
    public bool isSwipeTop = false;
    public bool isSwipeBottom = false;

    /// <summary>
    /// This is true from the start of a tween until stopBall, and lunka contacts count only while
    /// it is set.
    /// </summary>
    public bool isMoving = false;

    Level091Controller controller;

    public GameObject collisedObj;

    // Use this for initialization

    void Start() {
      controller = FindObjectOfType<Level091Controller> ();
    }

   public void moveLeft ()
   {
        // Each swipe starts fresh: the old target is dropped and the probe list emptied, so only
        // contacts from this swipe are considered.
        collisedObj = null;
        ballCollider.GetComponent<Level091BallCollider>().arrBlueSquares.Clear();
        isSwipeLeft = true;
        controller.swipeCollider.SetActive(false);
        // The probe is rotated 90 for left, -90 for right, 0 for top and 180 for bottom.
        ballCollider.transform.rotation = Quaternion.Euler(0, 0, 90);
          ballCollider.SetActive(true);
        // The delay lets the newly activated probe collect trigger contacts before move reads its
        // list.
        Invoke ("move", 0.1f);
    }

    public void moveRight()
    {
        collisedObj = null;
        ballCollider.GetComponent<Level091BallCollider>().arrBlueSquares.Clear();
        isSwipeRight = true;
        controller.swipeCollider.SetActive(false);
    ballCollider.transform.rotation = Quaternion.Euler(0, 0, -90);
        ballCollider.SetActive(true);
        Invoke("move", 0.1f);

    }

	public void moveTop()
	{
        collisedObj = null;
        ballCollider.GetComponent<Level091BallCollider>().arrBlueSquares.Clear();
        isSwipeTop = true;
    ballCollider.transform.rotation = Quaternion.Euler(0, 0, 0);
    ballCollider.SetActive(true);
    controller.swipeCollider.SetActive(false);
        Invoke("move", 0.1f);

    }

	public void moveBottom()
	{
        collisedObj = null;
        ballCollider.GetComponent<Level091BallCollider>().arrBlueSquares.Clear();
        isSwipeBottom = true;
    ballCollider.transform.rotation = Quaternion.Euler(0, 0, 180);
    ballCollider.SetActive(true);
    controller.swipeCollider.SetActive(false);
        Invoke("move", 0.1f);

    }

	void move()
	{
		float moveTime = 0;
		float moveDist = 0;
		List<GameObject> temp = ballCollider.GetComponent<Level091BallCollider>().arrBlueSquares;

		// Finds the square nearest the ball by local-position distance. The first pair sets
		// collisedObj to the closer of the two, and each later square replaces it only when
		// strictly closer. With distances 3, 1, 2 the pair gives the distance-1 square, and the
		// distance-2 square doesn't replace it.
		if (temp.Count > 1)
		{
            for(int i = 0; i < temp.Count; i++)
            {
                if (i + 1 < temp.Count)
                {
                    if (collisedObj == null)
                    {
                        if (Vector3.Distance(temp[i].transform.localPosition, gameObject.transform.localPosition) < Vector3.Distance(temp[i + 1].transform.localPosition, gameObject.transform.localPosition))
                        {
                            collisedObj = temp[i];
                        }
                        else
                        {
                            collisedObj = temp[i + 1];
                        }
                    }
                    else
                    {
                        if (Vector3.Distance(collisedObj.transform.localPosition, gameObject.transform.localPosition) > Vector3.Distance(temp[i + 1].transform.localPosition, gameObject.transform.localPosition))
                        {
                            collisedObj = temp[i + 1];
                        }
                    }
                }
            }
		}
        else if (temp.Count == 1)
        {
            collisedObj = temp[0];
        }

        // The probe is turned off before deciding, so it collects nothing until the next swipe
        // activates it.
        ballCollider.SetActive(false);

        // If no square is found, the direction flags are cleared and swiping is restored without
        // moving.
        if (collisedObj == null)
        {
            isSwipeLeft = false;
            isSwipeRight = false;
            isSwipeTop = false;
            isSwipeBottom = false;
            controller.swipeCollider.SetActive(true);
            return;
        }

        print ("dffed" + collisedObj.name);

        if (isSwipeLeft || isSwipeRight)
        {
            // Only the gap along the swipe axis counts, so a sideways offset doesn't lengthen the
            // move.
            moveDist = Mathf.Abs(transform.localPosition.x - collisedObj.transform.localPosition.x);
        }
        else
        {
            moveDist = Mathf.Abs(transform.localPosition.y - collisedObj.transform.localPosition.y);
        }

        // Duration bands are measured in moveDistance d. A gap under d+0.1 means the ball already
        // sits beside the square and stays put; under 2d the move takes 0.1 s, under 4d it takes
        // 0.2 s, and anything longer takes 0.3 s. With d = 1 and a gap of 3, the move takes 0.2 s.
        if (moveDist < (controller.moveDistance + 0.1f))
        {
            isSwipeLeft = false;
            isSwipeRight = false;
            isSwipeTop = false;
            isSwipeBottom = false;
            controller.swipeCollider.SetActive(true);
            return;
        }
        else if(moveDist < (controller.moveDistance * 2f))
        {
            moveTime = 0.1f;
        }
        else if (moveDist >= (controller.moveDistance * 2) && moveDist < (controller.moveDistance * 4f))
        {
            moveTime = 0.2f;
        }
        else
        {
            moveTime = 0.3f;
        }

		if (isSwipeLeft)
		{
			// The ball stops one moveDistance short of the square on the side it came from, which
			// for a left swipe is to the square's right.
			TweenPosition.Begin (gameObject, moveTime, new Vector3 (collisedObj.transform.localPosition.x + controller.moveDistance, transform.localPosition.y, transform.localPosition.z));
		}
		if (isSwipeRight)
		{
			TweenPosition.Begin (gameObject, moveTime, new Vector3 (collisedObj.transform.localPosition.x - controller.moveDistance, transform.localPosition.y, transform.localPosition.z));
		}
		if (isSwipeTop)
		{
			TweenPosition.Begin (gameObject, moveTime, new Vector3 (transform.localPosition.x, collisedObj.transform.localPosition.y - controller.moveDistance, transform.localPosition.z));
		}
		if (isSwipeBottom)
		{
			TweenPosition.Begin (gameObject, moveTime, new Vector3 (transform.localPosition.x, collisedObj.transform.localPosition.y + controller.moveDistance, transform.localPosition.z));
		}

        isMoving = true;
        controller.swipeAudio.Play();

        // The flags are cleared as soon as the tween starts, and from here isMoving alone marks
        // the motion.
        isSwipeLeft = false;
        isSwipeRight = false;
        isSwipeTop = false;
        isSwipeBottom = false;
        // Swiping returns 0.1 s after the tween ends.
        Invoke("stopBall", moveTime + 0.1f);
    }

    void checkFinish ()
    {
  
        controller.checkFinish();
    }

    void stopBall ()
    {
        isMoving = false;
        controller.swipeCollider.SetActive(true);
    }

    void OnTriggerEnter2D (Collider2D col)
    {
        if (col.gameObject.name.Contains("lunka") && isMoving)
        {
            controller.magicAudio.Play();
            col.gameObject.SetActive (false);
            // The controller's finish check runs 0.4 s after the lunka is hidden.
            Invoke("checkFinish", 0.4f);
        }
    }

    void showMenu ()
    {
        FindObjectOfType<Settings>().OnClick();
    }

	// Update is called once per frame
	void Update () {
		
	}
}
