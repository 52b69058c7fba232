/*
 * Keeps the red sinusoid's starting position and scale for the sliders to offset from. It plays a
 * sound and opens the exit once every finish checker reports contact.
 */
using UnityEngine;

public class Level088Controller : MonoBehaviour {

    public GameObject sinusoidaRed;

    public Vector3 redSinusoidaStartPos;
    public Vector3 redSinusoidaStartScale;

    // Use this for initialization

	public Level088FinishChecker[]  levelCheckerList;

    void Start ()
    {
        redSinusoidaStartPos = sinusoidaRed.transform.position;
        redSinusoidaStartScale = sinusoidaRed.transform.localScale;
    }
	
	// Update is called once per frame
	void Update ()
    {
		
	}

	/// <summary>
	/// Each checker calls this when it gains contact. It counts the flagged checkers and fires only
	/// when that count equals the list length, so an empty list also passes.
	/// </summary>
	public void checkFinish ()
    {
		int temp = 0;
		for (int i = 0; i < levelCheckerList.Length; i++)
        {
			if (levelCheckerList[i].isColide)
            {
				temp++;
			}
		}

		if (temp == levelCheckerList.Length)
        {
            gameObject.GetComponent<AudioSource>().Play();
			GameObject.Find("Exit").GetComponent<Exit>().openDelayed_1();
		}
	}
}
