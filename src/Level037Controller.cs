/*
 * Builds a memory game of 54 cells in rows of 6, deals six copies of each of nine pictures into
 * random cells, and flips two cells per turn. bigCollider is switched on during every flip and
 * comparison. A pair whose picture names share their first seven characters is scaled away and
 * counted off cellsCount, while a mismatch is flipped back with the cell drawn over its picture
 * again. When cellsCount reaches zero, the board slides off and the exit opens.
 */
using UnityEngine;
using System.Collections;

public class Level037Controller : MonoBehaviour {

	public GameObject cell;

	public GameObject bigCollider;

	public GameObject main_plate;

	private GameObject previousOpenPic;

	private GameObject currentPicture;

	public GameObject[] arrPictures;

	public AudioSource clickAudio;

	public AudioSource magicAudio;

	private int pic = -1;

	/// <summary>
	/// Counts the cells still on the board; each matched pair takes off two, so 27 pairs bring it
	/// to zero.
	/// </summary>
	private int cellsCount = 54;

	private GameObject[] arrCells = new GameObject[54];

	private ArrayList arrRandoms = new ArrayList ();

	void Start ()
	{
		// Trace: a new row resets x to -2.1 and drops y by 0.6, and each cell sits 0.6 right of
		// the last. So cell 0 is at (-1.5, 3.38), cell 5 is at (1.5, 3.38), and cell 6 starts the
		// next row at (-1.5, 2.78).
		Vector3 newCellPos = new Vector3 (-2.1f, 3.98f, -1);

		for (int i = 0; i < arrCells.Length; i++) {
			GameObject plate = Instantiate (main_plate);
			plate.transform.parent = gameObject.transform;
			GameObject go = Instantiate (cell);
			if (i % 6 == 0) {
				//next lane
				newCellPos = new Vector3 (-2.1f, newCellPos.y - .6f, -1);
				go.transform.position = new Vector3 (newCellPos.x + .6f, newCellPos.y, newCellPos.z);

			} else {
				go.transform.position = new Vector3 (newCellPos.x + .6f, newCellPos.y, newCellPos.z);
			}
			arrCells [i] = go;
			arrCells [i].transform.parent = gameObject.transform;
			plate.transform.position = go.transform.position;
			newCellPos = go.transform.position;
			// arrRandoms ends up holding every index from 0 to 53 for setPictures to draw from.
			arrRandoms.Add (i);
		}
		setPictures ();

		TweenScale.Begin (gameObject, .1f, new Vector3 (1.07f, 1.07f, 1));
	}

	//Видает рандом картинки в клетки
	private void setPictures ()
	{
		for (int i = 0; i < arrCells.Length; i++) {
			if (i % 6 == 0) {
				//next lane
				pic = pic + 1;
			}
			// pic steps once per six cells, so arrPictures needs at least nine entries. pic starts
			// at -1 and is never reset, so this can run only once.
			GameObject instPic = Instantiate (arrPictures [pic]);
			int c = (int)arrRandoms [Random.Range (0, arrRandoms.Count)];
			instPic.transform.parent = arrCells [c].transform;
			// Removing the drawn index keeps each cell to a single picture.
			arrRandoms.Remove (c);
			instPic.transform.localPosition = Vector3.zero;
		}
	}

	private void checkFinish(){
		if (cellsCount == 0) {
			Invoke("hideDesk", 1f);
		}
	}

	private void hideDesk(){
		TweenPosition.Begin(gameObject, 1f, new Vector3(5f, transform.position.y, transform.position.z));
		Invoke("openDoor", 1f);
	}

	public void openDoor() {
		gameObject.GetComponent<AudioSource>().Play();
		Exit exitObj = GameObject.Find("Exit").GetComponent<Exit>();
		exitObj.openDelayed_1();
	}

	public void clickToCell (GameObject go)
	{
		clickAudio.Play();
		//Disable cell collider
		go.GetComponent<BoxCollider2D> ().enabled = false;

		TweenScale.Begin (go, .2f, new Vector3 (0, go.transform.localScale.y, 1));
		currentPicture = go;
		bigCollider.SetActive (true);
		Invoke ("scalePicture", .2f);
	}

	//Расскрываем картинку
	private void scalePicture ()
	{
		bigCollider.SetActive (false);

		currentPicture.GetComponent<SpriteRenderer> ().sortingOrder = 1;
		currentPicture.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer> ().sortingOrder = 2;


		TweenScale.Begin (currentPicture, .2f, new Vector3 (1, currentPicture.transform.localScale.y, 1));
		if (previousOpenPic == null) {
			previousOpenPic = currentPicture;
		} else {
			bigCollider.SetActive (true);
			// Child names must be at least seven characters long for this comparison.
			if (currentPicture.transform.GetChild (0).gameObject.name.Substring (0, 7) == 
				previousOpenPic.transform.GetChild (0).gameObject.name.Substring (0, 7)) {
				//Is pair
				Invoke ("hidePictures", .2f);
				magicAudio.Play();
			} else {
				//Is not pair
				Invoke ("closePicture", .4f);
			}
		}
	}

	/// <summary>
	/// Matched cells keep their colliders disabled, so they cannot be clicked again.
	/// </summary>
	private void hidePictures ()
	{
		TweenScale.Begin (currentPicture, .2f, Vector3.zero);
		TweenScale.Begin (previousOpenPic, .2f, Vector3.zero);
		cellsCount = cellsCount - 2;
		Invoke ("removePicFromScene", .22f);
		Invoke ("checkFinish", .22f);
	}

	private void removePicFromScene ()
	{
		bigCollider.SetActive (false);
		previousOpenPic = null;
	}

	private void closePicture ()
	{
		TweenScale.Begin (currentPicture, .2f, new Vector3 (0, currentPicture.transform.localScale.y, 1));
		TweenScale.Begin (previousOpenPic, .2f, new Vector3 (0, previousOpenPic.transform.localScale.y, 1));
		Invoke ("setOrderInLayer", .2f);
	}

	private void setOrderInLayer ()
	{
		TweenScale.Begin (currentPicture, .2f, new Vector3 (1, currentPicture.transform.localScale.y, 1));
		TweenScale.Begin (previousOpenPic, .2f, new Vector3 (1, previousOpenPic.transform.localScale.y, 1));
		currentPicture.GetComponent<SpriteRenderer> ().sortingOrder = 2;
		currentPicture.transform.GetChild (0).gameObject.GetComponent<SpriteRenderer> ().sortingOrder = 1;
		previousOpenPic.GetComponent<SpriteRenderer> ().sortingOrder = 2;
		previousOpenPic.transform.GetChild (0).gameObject.GetComponent<SpriteRenderer> ().sortingOrder = 1;
		Invoke ("disablePreviosPic", .2f);
	}

	private void disablePreviosPic ()
	{
		currentPicture.GetComponent<BoxCollider2D> ().enabled = true;
		previousOpenPic.GetComponent<BoxCollider2D> ().enabled = true;
		bigCollider.SetActive (false);
		previousOpenPic = null;
	}

	void Update ()
	{
	}

}
