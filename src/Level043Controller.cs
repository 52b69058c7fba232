/*
 * Builds a hexagonal board and runs a puzzle in which the ball is pushed in an arrow's direction
 * until blocked, filling each free hexagon it crosses. checkEmptyHex sweeps ballCollider outward,
 * and Level043Ball records the free hexagons it touches. colliderToStartPos then marks them busy,
 * fills them and moves the ball to the last one. Arrows facing blocked directions switch
 * themselves off, and when none remain, checkFinish tests whether every hexagon is busy.
 */
using UnityEngine;
using System.Collections;

public class Level043Controller : MonoBehaviour 
{
	public GameObject figura;
	public GameObject blackCircle;
	public GameObject hexagonContainer;
	public GameObject ball;
	public GameObject emptyBall;

	/// <summary>
	/// Start x and y for each of the nine rows, which widen from 5 to 9 cells and narrow back to 5.
	/// </summary>
	private float[] posX = new float[]{-1.06f, -1.32f, -1.58f, -1.84f, -2.1f, -1.84f, -1.58f, -1.32f, -1.06f};
	private float[] posY = new float[]{2.52f, 2.14f, 1.76f, 1.38f, 1f, 0.62f, 0.24f, -0.14f, -0.52f};
	private ArrayList arrFigures = new ArrayList ();

	public GameObject colliderContainer;
	public GameObject ballCollider;


	public GameObject desk2;
	public GameObject[] arrArrows;

	public string mainBallHexName;
	public int[] blackCirclePos;
	private Vector3 emptyBallStartScale;

	public AudioSource magicAudio;
	public AudioSource clickAudio;
	public AudioSource breakAudio;
    public AudioSource swipeAudio;
	// Use this for initialization
	void Start () 
	{
		// Captured before any clone is made, so filled cells can grow to this size.
		emptyBallStartScale = emptyBall.transform.lossyScale;
		int j = 0;
		float posHexRowX = 0;
		GameObject hexagons = null;
		// Indices 5, 11, 18, 26, 35, 43, 50 and 56 each begin a new row, giving rows of 5, 6, 7,
		// 8, 9, 8, 7, 6 and 5 cells. Example: i = 12 is the second cell of row 2, at x = -1.58 +
		// 0.51 = -1.07 and y = 1.76.
		for (int i = 0; i < 61; i++) {

		
			if (arrFigures.Count == 0) {
				hexagons = Instantiate (figura) as GameObject;
			}
			else
			{
				// Each clone is copied from the previous clone rather than from figura.
				hexagons = Instantiate (arrFigures[arrFigures.Count - 1] as GameObject);
					}
			
			// Names are figura's name plus the index, which is what mainBallHexName is compared
			// against.
			hexagons.name = figura.name + i;
			hexagons.transform.parent = hexagonContainer.transform;
			arrFigures.Add (hexagons);
			if (i == 5 || i == 11 || i ==18 || i == 26 || i == 35 || i == 43 || i == 50 || i == 56 ) {
				j = j + 1;
				posHexRowX = 0;
			}
			hexagons.transform.localPosition = new Vector3(posX[j] + posHexRowX , posY[j], hexagons.transform.localPosition.z);
			posHexRowX = posHexRowX + 0.51f;


		}
		Invoke ("setBlackCircles", 0.05f);
	}

	public void scaleMinigame()
	{
	    clickAudio.Play();
        TweenPosition.Begin (desk2, 0.2f, new Vector3(0f, 1f, desk2.transform.position.z));
		Invoke ("scaleDesk2", 0.17f);
	}

	void scaleDesk2()
    {
        TweenScale.Begin(desk2, 0.3f, new Vector3(1f, 1f, 1f));
        Invoke("showDesk", 0.29f);
	    swipeAudio.Play();
    }

	void showDesk()
	{

		gameObject.SetActive (true);
		desk2.SetActive (false);
		hexagonContainer.SetActive (true);
		ball.SetActive (true);
		emptyBall.SetActive (true);
	}

	void setBlackCircles()
	{
		// blackCirclePos holds indices into arrFigures in creation order. Those cells are tinted,
		// get a black circle and become busy.
		for (int i = 0; i < blackCirclePos.Length; i++ ) {
			GameObject circleCur = Instantiate (blackCircle)as GameObject;
			(arrFigures [blackCirclePos [i]] as GameObject).GetComponent<SpriteRenderer> ().color = new Color32 (154, 210, 210, 255);
			circleCur.transform.parent = (arrFigures [blackCirclePos [i]] as GameObject).transform;
			circleCur.transform.localPosition = new Vector3 (0f, 0f, -0.1f);
			(arrFigures [blackCirclePos [i]] as GameObject).GetComponent<Level043Hexagon> ().isBusy = true;
		}

		for (int i = 0; i < arrFigures.Count; i++ ) {
			// The ball's starting cell counts as busy and gets a filled marker like any crossed
			// cell.
			if ((arrFigures [i] as GameObject).name == mainBallHexName) {
				(arrFigures [i] as GameObject).GetComponent<Level043Hexagon> ().isBusy = true;
				GameObject ballEmptyCur = Instantiate (emptyBall) as GameObject;
				ballEmptyCur.transform.parent = gameObject.transform;
				ballEmptyCur.transform.position = (arrFigures [i] as GameObject).transform.position + new Vector3(0f, 0f, -0.1f);
				ball.transform.position = new Vector3((arrFigures [i] as GameObject).transform.position.x, (arrFigures [i] as GameObject).transform.position.y, ball.transform.position.z);
				ball.transform.parent = gameObject.transform;
			}
		}
	}


	/// <summary>
	/// A new sweep clears the previous result, turns the collider container to match the arrow and
	/// sends ballCollider to local x = -8 over 0.4 s.
	/// </summary>
	public void checkEmptyHex(GameObject arrow)
	{
	    ball.GetComponent<Level043Ball>().arrEmptyHex.Clear();
		colliderContainer.transform.rotation = arrow.transform.rotation;
		TweenPosition.Begin (ballCollider, 0.4f, new Vector3 (-8f, 0f, 0f));
		// 0.43 s is just after the 0.4 s sweep ends.
		Invoke ("colliderToStartPos", 0.43f);
	}



	void colliderToStartPos()
	{
	    ArrayList currentArray = ball.GetComponent<Level043Ball>().arrEmptyHex;
		TweenPosition.Begin (ballCollider, 0f, new Vector3 (0f, 0f, 0f));

		for (int i = 0; i < currentArray.Count; i++) {
			GameObject ballEmptyCur = Instantiate (emptyBall) as GameObject;
			ballEmptyCur.transform.parent = gameObject.transform;
			(currentArray [i] as GameObject).GetComponent<Level043Hexagon> ().isBusy = true;
			ballEmptyCur.transform.position = (currentArray [i] as GameObject).transform.position + new Vector3(0f, 0f, -0.1f);
			ballEmptyCur.transform.localScale = Vector3.zero;
			TweenScale.Begin (ballEmptyCur, 0.4f, emptyBallStartScale);
		}
		if (currentArray.Count > 0) {
			// The ball lands on the last hexagon added, and the break sound plays only when it
			// moved.
			ball.transform.position = new Vector3((currentArray [currentArray.Count - 1] as GameObject).transform.position.x, (currentArray [currentArray.Count - 1] as GameObject).transform.position.y, ball.transform.position.z);
			breakAudio.Play ();
		}

		// Every arrow is reactivated but kept invisible, so its own trigger can hide it again if
		// its direction is now blocked.
		for(int i = 0; i < arrArrows.Length; i++)
		{
			arrArrows [i].GetComponent<SpriteRenderer> ().enabled = false;
			if (!arrArrows [i].activeSelf) {
				arrArrows [i].SetActive (true);
			}
		}
		Invoke ("enableArrows", 0.05f);
	}

	/// <summary>
	/// Shows the arrows that stayed active and restarts their animation. With none left no move is
	/// possible, so the finish test runs.
	/// </summary>
	void enableArrows()
	{
		int activeArrows = 0;
		for (int i = 0; i < arrArrows.Length; i++) {
			if (arrArrows [i].activeSelf) {
				arrArrows [i].GetComponent<SpriteRenderer> ().enabled = true;
				arrArrows [i].GetComponent<Animator> ().recorderStartTime = 0f;
				activeArrows++;
			}
		}
		if (activeArrows == 0) {
			checkFinish ();
		}
	}

	/// <summary>
	/// Finishes only when every one of the 61 cells is busy; otherwise nothing happens.
	/// </summary>
	void checkFinish()
	{
        var allHexTrue = 0;
        for (int i = 0; i < arrFigures.Count; i++)
        {
            if ((arrFigures[i] as GameObject).GetComponent<Level043Hexagon>().isBusy)
            {
                allHexTrue++;
            }
        }

		if (allHexTrue == arrFigures.Count) 
		{
			magicAudio.Play ();
		    Invoke("hideDesk", 1f);
		}
	}

    void hideDesk()
	{
		TweenPosition.Begin (gameObject, 1f, new Vector3(5f, 0f, 0f));
		// The door opens 0.3 s after the 1 s slide ends.
		Invoke ("openDoor", 1.3f);
	}

	public void openDoor()
	{
		GetComponent<AudioSource> ().Play ();
		GameObject.Find ("Exit").GetComponent<Exit> ().openDelayed_1 ();
	}

	void Update () {

	}

}
