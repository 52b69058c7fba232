/*
 * Runs a grid puzzle in which a blue ball slides in straight lines over square cells, leaving gray
 * circles on the cells it passes and adding a LineRenderer point at each stop. The first click on
 * a free cell places the ball and start marker there. Later clicks aim blueCircleCollider toward
 * the clicked cell, and 0.1 s later move reads the squares that Level040Main collected from that
 * collider's triggers. Cells are marked isBusy as they are covered, and checkFinish ends the level
 * once every cell in arrSquares is busy.
 */
using UnityEngine;
using System.Collections.Generic;

public class Level040Controller : MonoBehaviour {

	public GameObject blueCircle;
	public GameObject startLittleCircle;
	public GameObject blueCircleCollider;
	public GameObject grayCircle;
	public GameObject line;
	public GameObject bigCollider;

	public GameObject[] arrSquares;

	private GameObject clickSquare;
	private bool isBlueCircleInPos;
	public AudioSource magicAudio;
	public AudioSource clickAudio;


	private LineRenderer lineRenderer;

	void Start()
	{
		lineRenderer = line.GetComponent<LineRenderer> ();
		// The trail starts with one point, the start cell, which clickToCell fills in on the first
		// placement.
		lineRenderer.positionCount = 1;
		Input.multiTouchEnabled = false;
	}

	public void clickToCell(GameObject cell)
	{
		clickAudio.Play ();
		// A click on a busy cell skips placement, even before the ball is placed, and goes
		// straight to the move request.
		if (!cell.GetComponent<Level040Cell> ().isBusy) {
			if(!isBlueCircleInPos)
			{
				
				startLittleCircle.transform.position = new Vector3(cell.transform.position.x, cell.transform.position.y, startLittleCircle.transform.position.z);
				blueCircle.transform.position = new Vector3(cell.transform.position.x, cell.transform.position.y, blueCircle.transform.position.z);
				cell.GetComponent<Level040Cell> ().isBusy = true;
				cell.GetComponent<Level040Cell>().isCollisedWithBall = true;
				blueCircle.GetComponent<Level040Main> ().collisedCell = cell;
				cell.GetComponent<Level040Cell> ().isStartPos = true;
				line.transform.localPosition = new Vector3(0f, 0f, line.transform.position.z);
				lineRenderer.SetPosition(0, new Vector3(cell.transform.position.x, cell.transform.position.y, lineRenderer.GetPosition(0).z));
			}
			
			
		
			// Returning here means the placing click never starts a move.
			if(!isBlueCircleInPos)
			{
				isBlueCircleInPos = true;
				return;
			}
			
		}
		// Emptied so move sees only squares touched during this request.
		blueCircle.GetComponent<Level040Main> ().arrEmptySquares.Clear ();
		// The collider is aimed only when the clicked cell shares a column or row with the ball. A
		// diagonal click leaves it off, nothing is collected, and move just switches bigCollider
		// off again. Example: ball at (0,0) and click at (0,2) give a rotation of 90 degrees,
		// upward.
		if (blueCircle.transform.position.x == cell.transform.position.x) {
			if (blueCircle.transform.position.y < cell.transform.position.y) {
				blueCircleCollider.transform.rotation = Quaternion.Euler (new Vector3 (0f, 0f, 90f));
			} else {
				blueCircleCollider.transform.rotation = Quaternion.Euler (new Vector3 (0f, 0f, -90f));
			}
            blueCircleCollider.SetActive(true);
		}
		// A click on the ball's own cell matches both tests, and this second test leaves the
		// rotation at 180.
		if (blueCircle.transform.position.y == cell.transform.position.y) {
			if (blueCircle.transform.position.x < cell.transform.position.x) {
				blueCircleCollider.transform.rotation = Quaternion.Euler (new Vector3 (0f, 0f, 0f));
			} else {
				blueCircleCollider.transform.rotation = Quaternion.Euler (new Vector3 (0f, 0f, 180f));
			}
            blueCircleCollider.SetActive(true);
		}
	    bigCollider.SetActive(true);
		// move runs 0.1 s later, so trigger contacts from the newly aimed collider have been added
		// to the list by then.
		Invoke ("move", 0.1f);

	}

	void move()
	{
		// Despite its name, this holds the collected squares that are already busy, that is, the
		// obstacles.
		List<GameObject> listEmpty = new List<GameObject>();
		List<GameObject> listRaycast = blueCircle.GetComponent<Level040Main> ().arrEmptySquares;
	    blueCircleCollider.SetActive(false);
		for (int i = 0; i < listRaycast.Count; i++) {
			if (listRaycast [i].GetComponent<Level040Cell> ().isBusy) {
				listEmpty.Add (listRaycast [i]);
			}
		}
        if (listRaycast.Count == 0)
        {
            bigCollider.SetActive(false);
            return;

        }
		// With no obstacle in the way, the ball runs to the farthest collected square.
		if (listEmpty.Count == 0) {
			
			GameObject minDistObj = listRaycast [0];
			// Keeps the larger distance of each pair, so minDistObj ends as the farthest square,
			// with the later one winning a tie. Example: squares at distances 1, 2 and 3 select
			// the one at 3.
			for (int i = 0; i < listRaycast.Count; i++) {
				if (i + 1 < listRaycast.Count) {
					if (Vector2.Distance (minDistObj.transform.position, blueCircle.transform.position) > Vector2.Distance (listRaycast [i + 1].transform.position, blueCircle.transform.position)) {
						
					} else {
						minDistObj = listRaycast [i + 1];

					}

				}

			}

			blueCircle.transform.position = new Vector3(minDistObj.transform.position.x, minDistObj.transform.position.y, blueCircle.transform.localPosition.z);
			// The cell being left gets a gray circle unless it is the start cell.
			if (!blueCircle.GetComponent<Level040Main>().collisedCell.GetComponent<Level040Cell>().isStartPos)
			{
				createGrayCircleInBluePos(blueCircle.GetComponent<Level040Main>().collisedCell);
			}
			
			// Must come after the line above, since setLinePos replaces collisedCell with the new
			// square.
			setLinePos(minDistObj);
			// setLinePos already marked the destination busy, so only the squares passed over get
			// gray circles here.
			for (int i = 0; i < listRaycast.Count; i++) {
				if(!listRaycast [i].GetComponent<Level040Cell>().isBusy)
				{
					GameObject grCur = Instantiate (grayCircle) as GameObject;
					grCur.transform.parent = listRaycast [i].transform;
					grCur.transform.localPosition = new Vector3(0f, 0f, grCur.transform.position.z);
					listRaycast [i].GetComponent<Level040Cell>().isBusy = true;
				}

			}



		} else {
			// With at least one obstacle, this picks the nearest busy square, the later one on a
			// tie.
			GameObject minDistObj = listEmpty [0];
			for (int i = 0; i < listEmpty.Count; i++) {
				if (i + 1 < listEmpty.Count) {
					if (Vector2.Distance (minDistObj.transform.position, blueCircle.transform.position) < Vector2.Distance (listEmpty [i + 1].transform.position, blueCircle.transform.position)) {
					} else {
						minDistObj = listEmpty [i + 1];

					}

				}

			}
			// Squares strictly nearer than that obstacle are the free cells the ball can cross.
			// Example: with the obstacle at distance 3, squares at 1 and 2 qualify. If none
			// qualify, the ball stays put.
			List<GameObject> listCreate = new List<GameObject> ();
			for (int i = 0; i < listRaycast.Count; i++) {
				if (Vector2.Distance (minDistObj.transform.position, blueCircle.transform.position) > Vector2.Distance (listRaycast [i].transform.position, blueCircle.transform.position)) {
					listCreate.Add (listRaycast[i]);
				} 
			}
			if (listCreate.Count == 1) {
                blueCircle.transform.position = new Vector3(listCreate[0].transform.position.x, listCreate[0].transform.position.y, blueCircle.transform.position.z);
				if (!blueCircle.GetComponent<Level040Main>().collisedCell.GetComponent<Level040Cell> ().isStartPos) {
					createGrayCircleInBluePos (blueCircle.GetComponent<Level040Main>().collisedCell);
				}
				setLinePos (listCreate[0]);
			} else if (listCreate.Count > 1) {
				// With several candidates, the ball stops at the farthest one and the others get
				// gray circles.
				GameObject circlePos = listCreate [0];
				for (int i = 0; i < listCreate.Count; i++) {
					
					if (i + 1 < listCreate.Count) {
						if (Vector2.Distance (circlePos.transform.position, blueCircle.transform.position) > Vector2.Distance (listCreate [i + 1].transform.position, blueCircle.transform.position)) {

						} else {
							circlePos = listCreate [i + 1];
						}

					}

				}
				for (int i = 0; i < listCreate.Count; i++) {
					if (circlePos != listCreate [i]) {
						// createGrayCircleInBluePos also marks the ball's current cell busy, so
						// the cell being left is already busy before the ball moves.
						createGrayCircleInBluePos (listCreate [i]);
					} else {
						
						blueCircle.transform.position = new Vector3(circlePos.transform.position.x, circlePos.transform.position.y, blueCircle.transform.position.z);
						if (!blueCircle.GetComponent<Level040Main>().collisedCell.GetComponent<Level040Cell> ().isStartPos) {
							createGrayCircleInBluePos (blueCircle.GetComponent<Level040Main>().collisedCell);
						}
						setLinePos (circlePos);
					}
				}
			}

		}
		Invoke ("checkFinish", 0.1f);
	    bigCollider.SetActive(false);
	}

	/// <summary>
	/// Puts a gray circle clone at the centre of parentObj and marks both parentObj and the ball's
	/// current collisedCell busy.
	/// </summary>
	void createGrayCircleInBluePos(GameObject parentObj)
	{
		GameObject grCur = Instantiate (grayCircle) as GameObject;
		grCur.transform.parent = parentObj.transform;
		blueCircle.GetComponent<Level040Main> ().collisedCell.GetComponent<Level040Cell> ().isBusy = true;
		grCur.transform.localPosition = new Vector3(0f, 0f, grCur.transform.position.z);
		parentObj.GetComponent<Level040Cell> ().isBusy = true;
	}

	/// <summary>
	/// Moves the ball's cell to emptyCell and appends that cell's position to the trail.
	/// </summary>
	void setLinePos(GameObject emptyCell)
	{
		lineRenderer.positionCount++;
		// The old cell is unflagged first so Level040Main can collect it on later sweeps.
		blueCircle.GetComponent<Level040Main> ().collisedCell.GetComponent<Level040Cell> ().isCollisedWithBall = false;
		blueCircle.GetComponent<Level040Main> ().collisedCell = emptyCell;
		blueCircle.GetComponent<Level040Main> ().collisedCell.GetComponent<Level040Cell> ().isCollisedWithBall = true;
		// The z is copied from point 1, which exists because positionCount is at least 2 after the
		// increment.
		lineRenderer.SetPosition (lineRenderer.positionCount - 1, new Vector3 (emptyCell.transform.position.x, emptyCell.transform.position.y, lineRenderer.GetPosition (1).z));
		emptyCell.GetComponent<Level040Cell> ().isBusy = true;

	}
		
	/// <summary>
	/// Counts busy cells in order and stops at the first free one, so the board finishes only when
	/// every cell is busy.
	/// </summary>
	void checkFinish()
	{
		int trueCount = 0;
		for(int i = 0; i < arrSquares.Length; i++)
		{
			if (arrSquares [i].GetComponent<Level040Cell> ().isBusy) {
				trueCount++;
			} else {
				break;
			}
		}
		if (trueCount == arrSquares.Length) {
		    bigCollider.SetActive(true);
			magicAudio.Play ();
			Invoke ("hideDesk", 1f);
		}
	}

	void hideDesk()
	{
		// Slides the board to x = 5 over 1 s; the door opens 0.2 s after the slide ends.
		TweenPosition.Begin (gameObject, 1f, new Vector3(5f, transform.position.y, transform.position.z));
		Invoke ("openDoor", 1.2f);
	}

	public void openDoor()
	{
		GetComponent<AudioSource> ().Play ();
		GameObject.Find ("Exit").GetComponent<Exit> ().openDelayed_1 ();
	}

	void Update () {

	}
}
