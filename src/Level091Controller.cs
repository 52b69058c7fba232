/*
 * Forwards the four swipe directions to the ball and ends the level. When every object in
 * arrDiamonds is inactive, it disables swiping and slides this object to (5, 0, 0) over one
 * second. About 0.2 s after that slide ends, it plays a sound and opens the exit.
 */
using UnityEngine;

public class Level091Controller : MonoBehaviour {

public GameObject ball;
public GameObject swipeCollider;

public GameObject[] arrDiamonds;

/// <summary>
/// This is the spacing the ball uses both for its stopping offset and for its duration bands.
/// </summary>
public float moveDistance;

public AudioSource magicAudio;
public AudioSource swipeAudio;

    // Use this for initialization
	void Start () {
		
	}

   public  void swipeLeft ()
   {

    ball.GetComponent<Level091Ball> ().moveLeft ();  
   }

   public void swipeRight()
   {

    ball.GetComponent<Level091Ball>().moveRight();
}

    public void swipeTop()
    {

        ball.GetComponent<Level091Ball>().moveTop();
}

    public void swipeBottom()
    {
        ball.GetComponent<Level091Ball>().moveBottom();
}


	public void checkFinish()
	{
        int temp = 0;

        for (int i = 0; i < arrDiamonds.Length; i++)
		{
			if (!arrDiamonds [i].activeSelf)
			{
                temp += 1;
			}
		}

		// An empty array also counts as finished, because a count of zero equals a length of zero.
		if (temp == arrDiamonds.Length)
		{
            swipeCollider.SetActive(false);
            Invoke ("hideDesk", 0.8f);
		}
	}

        void hideDesk ()
    {
        TweenPosition.Begin (gameObject, 1.0f, new Vector3(5,0, 0));
        Invoke("openDoor", 1.2f);

    }
   public void openDoor ()
   {
        this.gameObject.GetComponent<AudioSource>().Play();
        GameObject.Find("Exit").GetComponent<Exit> ().openDelayed_1 ();
   }

	// Update is called once per frame
	void Update () {
		
	}
}
