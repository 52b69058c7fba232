/*
 * Runs a square 2048-style merge board over CellLevel100 tiles. Start builds a transposed view of
 * the row-major cell array so the same row shift-and-merge code serves horizontal moves on arrCell
 * and vertical moves on the clone. Each move disables the board collider, then addNewCell, invoked
 * 0.1 s later, places a 2, re-enables the collider and checks for a lost game; cells report every
 * value to checkFinish, which ends the level when mode is reached.
 */
using UnityEngine;
using System;
using System.Collections;


public class Level100Controller : MonoBehaviour {
	
	public CellLevel100[] arrCell;
	private CellLevel100[] arrCellClone;
	public Color[] arrColor;
	private int direction;
	public int mode = 256;
	private int matrixSize = 5;
	private BoxCollider2D gameCollider2d;
	private bool isFinish;
	public AudioSource finishAudio;
	public AudioSource clickAudio;
	public AudioSource errorAudio;
		
	void Start () {
		TweenRotation.Begin (gameObject, 0, Quaternion.Euler (new Vector3 (0, 0, 180)));
		TweenScale.Begin (gameObject, 0, new Vector3 (0, 0, 1));
		isFinish = false;
		gameCollider2d = this.gameObject.GetComponent<BoxCollider2D> ();
		// A truncated square root, so arrCell must hold a square count, e.g. 25 cells for 5x5.
		matrixSize = (int)Mathf.Sqrt (arrCell.Length);
		arrCellClone = new CellLevel100[arrCell.Length];
		int k = 0;
		int lastindex = 0;
		
		// Fills the transpose: clone[r*size+c] = arrCell[c*size+r], so with size 5 clone[7] is
		// arrCell[11].
		for (int index = 0; index < arrCellClone.Length; index++) {
			arrCell[index].setController(this);
			if ((index % matrixSize == 0)){
				if (index != 0){
					k++;
				}
				arrCellClone[index] = arrCell[k];
				lastindex = k;
			}else {
				lastindex += matrixSize;
				arrCellClone[index] = arrCell[lastindex];
			}
		}
		
		// Start left the board rotated and scaled to zero; showDesk animates it in after 0.5 s.
		Invoke ("showDesk", 0.5f);
		addNewCell ();
	}

	public void goLeft() {
		goLeftUniversal (arrCell);
		direction = 0;
		Invoke ("addNewCell", 0.1f);
		clickAudio.Play ();
	}
	
	public void goRight() {
		goRightUniversal (arrCell); 
		direction = 1;
		Invoke ("addNewCell", 0.1f);
		clickAudio.Play ();
	}
	
	public void goTop(){
		goLeftUniversal (arrCellClone);
		direction = 2;
		Invoke ("addNewCell", 0.1f);
		clickAudio.Play ();
	}
	
	public void goDown(){
		goRightUniversal (arrCellClone);
		direction = 3;
		Invoke ("addNewCell", 0.1f);
		clickAudio.Play ();
	}
	        
	public void goLeftUniversal(CellLevel100[] currentArr){
		gameCollider2d.enabled = false;
		// Compacts each row toward index 0; each pass moves a tile at most one cell, so matrixSize
		// - 1 passes suffice.
		for (int i = 0; i < matrixSize; i++) {
			moveLineLeft(i * matrixSize, currentArr, matrixSize - 1);
		}
					
		// Pairs merge once, left cell doubling: 2,2,2,0,0 becomes 4,0,2,0,0, closes to 4,2,0,0,0,
		// and the new 4 then faces 2.
		for (int i = 0; i < currentArr.Length - 1; i++) {
			if ((i + 1) % matrixSize != 0) {
				if (currentArr[i].value == currentArr[i + 1].value){
					currentArr[i].setValue(2 * currentArr[i].value, 1);
					currentArr[i + 1].setValue (0, 0);
					moveLineLeft (i, currentArr, 1);
				}else{
					moveLineLeft (i, currentArr, 1);
				}
			}
		}
	}

	public void moveLineLeft(int cellNumber, CellLevel100[] currentArr, int iteration){
		int lineStart = cellNumber / matrixSize;
		
		for (int k = 0; k < iteration; k++) {
			for (int i = lineStart * matrixSize; i < lineStart * matrixSize + matrixSize - 1; i++) {
				if (currentArr[i].value == 0 && currentArr[i + 1].value != 0){
					currentArr[i].setValue (currentArr[i + 1].value, 0);
					currentArr[i + 1].setValue (0, 0);
				}
			}
		}
	}


	public void goRightUniversal(CellLevel100[] currentArr){
		gameCollider2d.enabled = false;
		for (int i = 0; i < matrixSize; i++) {
			moveLineRight(i * matrixSize, currentArr, matrixSize - 1);
		}
		
		for (int i = currentArr.Length - 1; i >= 0; i--) {
			if ((i != 0) && (i % matrixSize != 0)) {
				if (currentArr[i].value == currentArr[i - 1].value){
					currentArr[i].setValue(2 * currentArr[i].value, 1);
					currentArr[i - 1].setValue(0, 0);
					moveLineRight(i, currentArr, 1);		
				}else{
					moveLineRight(i, currentArr, 1);		
				}
			}
		}
	}
	
	public void moveLineRight(int cellNumber, CellLevel100[] currentArr, int iteration){
		int lineStart = cellNumber / matrixSize;
		
		for (int k = 0; k < iteration; k++) {
			for (int i = lineStart * matrixSize + matrixSize - 1; i > lineStart * matrixSize; i--) {
				if (currentArr[i].value == 0 && currentArr[i - 1].value != 0){
					currentArr[i].setValue (currentArr[i - 1].value, 0);
					currentArr[i - 1].setValue (0, 0);
				}
			}
		}
	}
		
	public void addNewCell(){
		ArrayList stayArray = new ArrayList();
		
		// Takes up to five empty cells scanning from the edge opposite the move; after a left
		// move, walking the clone backwards visits arrCell's last column first.
		if (direction == 0) {
			for (int i = arrCellClone.Length - 1; i >= 0; i--) {
				if (arrCellClone[i].value == 0){
					stayArray.Add (arrCellClone[i]);
					if (stayArray.Count == 5){
						break;
					}
				}
			}
		} else if (direction == 1) {
			for (int i = 0; i < arrCellClone.Length; i++) {
				if (arrCellClone[i].value == 0){
					stayArray.Add (arrCellClone[i]);
					if (stayArray.Count == 5){
						break;
					}
				}
					
			}
		}else if (direction == 2) {
			for (int i = arrCell.Length - 1; i >= 0; i--) {
				if (arrCell[i].value == 0){
					stayArray.Add (arrCell[i]);
					if (stayArray.Count == 5){
						break;
					}
				}
			}
		}else if (direction == 3) {
			for (int i = 0; i < arrCell.Length; i++) {
				if (arrCell[i].value == 0){
					stayArray.Add (arrCell[i]);
					if (stayArray.Count == 5){
						break;
					}
				}	
			}
		}
		
		// One random collected cell gets a 2; with none, nothing is added.
		if (stayArray.Count > 0) {
			int k = UnityEngine.Random.Range(0, stayArray.Count);
			((CellLevel100)stayArray[k]).setValue (2, 2);
		}
		gameCollider2d.enabled = true;
		checkGameLosing ();
	}
	
	public void checkFinish(int currentValue){
		// isFinish lets only the first tile reaching mode, 256 by default, end the level.
		if (currentValue == mode && !isFinish) {
			finishAudio.Play ();
			isFinish = true;
			Invoke("hideDesk", 2);
		}
	}
	
	void hideDesk(){
		// Slides the board off to x = -1000 over 2 s, then calls openDelayed(1.5f) on the first
		// Exit in the scene.
		TweenPosition.Begin(gameObject, 2, new Vector3(-1000, gameObject.transform.localPosition.y, gameObject.transform.localPosition.z));
		FindObjectOfType<Exit>().openDelayed(1.5f);
	}
	
	public void showDesk(){
		TweenRotation.Begin (gameObject, 0.5f, Quaternion.Euler (new Vector3 (0, 0, 0)));
		TweenScale.Begin (gameObject, 0.5f, new Vector3 (100, 100, 1));
		gameObject.GetComponent<AudioSource> ().Play();

	}

	public void checkGameLosing(){
		int stepCount = 0;
		// Rows via arrCell plus columns via the clone; zero means a full board with no equal
		// neighbours.
		stepCount = getStepCount (arrCell) + getStepCount (arrCellClone);
		if (stepCount == 0) {
			errorAudio.Play();
			FindObjectOfType<Settings>().OnClick();
		}
	}

	public int getStepCount(CellLevel100[] currentArr){
		int stepCount= 0;
		for (int index = 0; index < currentArr.Length; index++) {
			if (currentArr[index].value == 0){
				return 1;
			}
			// The modulo test skips pairs that span two rows; on a full board with one equal
			// vertical pair, arrCell gives 0 and the clone 1.
			if (((index+1) % matrixSize != 0) && currentArr[index].value == currentArr[index+1].value){
				stepCount += 1;
			}
		}
		return stepCount;
	}
}
