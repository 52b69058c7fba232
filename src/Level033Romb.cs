/*
 * Models a numbered node that draws up to four lines through chains of squares. Start reads the
 * number from the label, adds it to the controller total and clones one LineRenderer per chain,
 * capped at four. Each chain in arrSqare ends where its line ends. Touching picks the first empty
 * chain, squares are appended to it, and removing a square cuts its chain from that point on.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class Level033Romb : MonoBehaviour {


	private Level033Controller controller;
	public Text label;
	public int startIndex;
	public int currentIndex;
	public int currentListIndex;



	public List<List<Level033Square>> arrSqare = new List<List<Level033Square>> ();
	private List<LineRenderer> arrLineRender = new List<LineRenderer>();


	// Use this for initialization
	void Start () {
		controller = FindObjectOfType<Level033Controller> ();
		// int.Parse throws if the label is not a whole number; e.g. "3" adds 3 to the total and
		// makes three lines.
		startIndex = int.Parse (label.text);
		controller.totallSqareCount += startIndex;
		for (int i = 0; i < startIndex && i < 4; i++) {
			createLineRenderer();
		}

	}

	void createLineRenderer () {
		LineRenderer lineRender = Instantiate (controller.lineRender);
		lineRender.transform.position = gameObject.transform.position;
		lineRender.transform.SetParent (gameObject.transform);
		// Both ends start on the romb, so a new line has zero length.
		lineRender.SetPosition (0, gameObject.transform.position);
		lineRender.SetPosition (1, gameObject.transform.position);
		lineRender.startColor = gameObject.GetComponent<SpriteRenderer>().color;
		lineRender.endColor = lineRender.startColor;
		arrLineRender.Add (lineRender);
	}

	public void updateLabel () {
		// e.g. number 3 with currentIndex 1 shows "2".
		label.text = string.Empty + (startIndex - currentIndex);
	}

	public void updateActiveLineRenderer () {
		
		arrLineRender [currentListIndex].SetPosition (1, new Vector3(arrSqare[currentListIndex][arrSqare[currentListIndex].Count - 1].transform.position.x, 
		                                                             arrSqare[currentListIndex][arrSqare[currentListIndex].Count - 1].transform.position.y,
		                                                             0));
	}

	public void updateAllLineRenderer () {
		for (int i = 0; i < arrSqare.Count; i++) {
			// A romb numbered 2 has four chains but only two lines, so chains 2 and 3 are skipped;
			// an empty chain's line collapses to the romb.
			if (arrSqare[i].Count > 0 && i < arrLineRender.Count) {
				arrLineRender[i].SetPosition(0, gameObject.transform.position);
				arrLineRender [i].SetPosition (1, new Vector3(arrSqare[i][arrSqare[i].Count - 1].transform.position.x, 
				                                                             arrSqare[i][arrSqare[i].Count - 1].transform.position.y,
				                                                             0));
			} else if (i < arrLineRender.Count) {
				arrLineRender [i].SetPosition (1, gameObject.transform.position);
			}
		}

		// Before the first touch no chains exist, so the loop above does nothing and every line is
		// reset here.
		if (arrSqare.Count == 0) {
			for (int i = 0; i < arrLineRender.Count; i++) {
				arrLineRender [i].SetPosition (0, gameObject.transform.position);
				arrLineRender [i].SetPosition (1, gameObject.transform.position);
			}
		}
	}

	public void deleteAllLineRenderer () {
		for (int i = 0; i < arrLineRender.Count; i++) {
			arrLineRender[i].enabled = false;
		}
	}

	void OnTouchDown (Vector2 pos) {
		// The four chains are created on the first touch.
		if (arrSqare.Count == 0) {
			for (int i = 0; i < 4; i++) {
				arrSqare.Add(new List<Level033Square>());
			}
		}
		controller.lineCollider.colliderTooTouchPosition ();
		controller.activeRomb = this;
		// If no chain is empty, currentListIndex keeps its last value.
		getEmptyList ();
	}

	public void addSqareInList (Level033Square sqare) {
		arrSqare[currentListIndex].Add (sqare);
		updateActiveLineRenderer ();
	}

	public void removeSqare (Level033Square sqare) {
		for (int i = 0; i < arrSqare.Count; i++) {
			if (arrSqare[i].Contains(sqare)) {
				int index = 0;
				for (int l = 0; l < arrSqare[i].Count; l++) {
					if (arrSqare[i][l].Equals(sqare)) {
						index = l;
						break;
					}
				}
				// Walks back from the end to the found square so indexes stay valid; e.g. [a, b,
				// c, d] with b removed clears d, c and b and leaves [a].
				for (int j = arrSqare[i].Count - 1; j >= index; j--) {
					arrSqare[i][j].clearSquare();
					arrSqare[i].Remove (arrSqare[i][j]);
				}
			} 
		}
		updateAllLineRenderer ();
	}

	void OnTouchUp () {
		controller.lineCollider.colliderTooStartPosition ();
	}

	void OnTouchDrag (Vector2 pos) {
		controller.lineCollider.colliderTooTouchPosition ();
	}

	public void getEmptyList () {
		for (int i = 0; i < arrSqare.Count; i++) {
			if (arrSqare[i].Count == 0) {
				currentListIndex = i;
				return;
			}
		}
	}

	public void setCurrentList (Level033Square sqare) {
		for (int i = 0; i < arrSqare.Count; i++) {
			if (arrSqare[i].Contains(sqare)) {
				// There is no break, so the last chain holding the square wins.
				currentListIndex = i;
			}
		}
	}


}
