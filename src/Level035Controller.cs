/*
 * Moves an active marker across a grid of figures. A click is accepted only on a figure that is
 * neither active nor selected and that shares a color or type with the active figure while sitting
 * in the same column or row. The old figure becomes selected and keeps a white crest, and a clone
 * of its crest moves to the new figure. The level finishes once all figures but the active one are
 * selected.
 */
using UnityEngine;

public class Level035Controller : MonoBehaviour {

	public GameObject[] arrFigures;

	public GameObject activeFigure;

	public AudioSource magicAudio;

	public AudioSource clickAudio;

	void Start ()
	{

	}

	public void clickToFigure (GameObject figure)
	{
		GameObject clonCrest = null;
		clickAudio.Play();
		//Если табличка активна и не нажата, и у нее совпадает хотя бы один признак с выбранной табличкой
		if (!figure.GetComponent<Level035Figure> ().isActive && !figure.GetComponent<Level035Figure> ().isSeleted && (
				(
					figure.GetComponent<Level035Figure> ().figureColor == activeFigure.GetComponent<Level035Figure> ().figureColor &&
					figure.transform.position.x == activeFigure.transform.position.x) || (
					figure.GetComponent<Level035Figure> ().figureColor == activeFigure.GetComponent<Level035Figure> ().figureColor &&
					figure.transform.position.y == activeFigure.transform.position.y) || (
					figure.GetComponent<Level035Figure> ().figureType == activeFigure.GetComponent<Level035Figure> ().figureType &&
					figure.transform.position.x == activeFigure.transform.position.x) || (
					figure.GetComponent<Level035Figure> ().figureType == activeFigure.GetComponent<Level035Figure> ().figureType &&
					figure.transform.position.y == activeFigure.transform.position.y))) {

			// Positions are compared with exact float equality, so figures in one row or column
			// need identical coordinates.
			activeFigure.GetComponent<Level035Figure> ().isActive = false;
			activeFigure.GetComponent<Level035Figure> ().isSeleted = true;
			// The clone is taken before the old crest turns white, so the new crest keeps the
			// earlier color. The clone keeps its own z and is parented to this desk.
			clonCrest = Instantiate (activeFigure.GetComponent<Level035Figure> ().crest);
			activeFigure.GetComponent<Level035Figure> ().crest.GetComponent<SpriteRenderer> ().color = Color.white;
			clonCrest.transform.position = new Vector3 (figure.transform.position.x, figure.transform.position.y, clonCrest.transform.position.z);
			activeFigure = figure;
			activeFigure.GetComponent<Level035Figure> ().crest = clonCrest;
			clonCrest.transform.parent = gameObject.transform;
			activeFigure.GetComponent<Level035Figure> ().isActive = true;
			Invoke ("checkFinish", .3f);
		}
	}

	private void checkFinish ()
	{
		int count = 0;
		for (int i = 0; i < arrFigures.Length; i++) {
			if (arrFigures [i].GetComponent<Level035Figure> ().isSeleted) {
				count = count + 1;
			}
		}
		// The active figure is never selected, so with 9 figures the finish fires when 8 are
		// selected.
		if (count == arrFigures.Length - 1) {
			magicAudio.Play ();
			Invoke ("hideDesk", 1f);
		}
	}

	private void hideDesk ()
	{
		TweenPosition.Begin (gameObject, 0.5f, new Vector3 (5f, 0f, 0f));
		Invoke ("openDoor", 1.5f);
	}

	public void openDoor ()
	{
		gameObject.GetComponent<AudioSource>().Play();
		Exit exitObj = GameObject.Find("Exit").GetComponent<Exit>();
		exitObj.openDelayed_1();
	}

	
	void Update ()
	{
		
	}

}
