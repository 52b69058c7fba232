/*
 * Lets a square join the chain of a Level033Romb. setMainRomb accepts the square only while the
 * romb still has room and the square is free, and the square must lie within controller.sqareSize
 * of the romb or of the last square in the romb's current list, lined up with the romb on x or y.
 * Joining recolors the square, raises the romb's count and the controller's activatedSqare total,
 * then asks the controller to check for a finish. clearSquare undoes those counts, and a touch
 * hands the square back to its romb.
 */
using UnityEngine;

public class Level033Square : MonoBehaviour {

	private Level033Romb mainRomb;

	private Level033Controller controller;

	private float delta = 0.02f;

	void Start ()
	{

		controller = FindObjectOfType<Level033Controller>();
	}

	void OnTouchDown (Vector2 pos)
	{

		if (mainRomb != null) {
			mainRomb.removeSqare (this);
		}
	}

	private void setMainRombSurely (Level033Romb romb)
	{
		romb.currentIndex++;
		romb.updateLabel ();
		mainRomb = romb;
		gameObject.GetComponent<SpriteRenderer> ().color = romb.GetComponent<SpriteRenderer> ().color;
		mainRomb.addSqareInList (this);
		controller.activateSqareAudio.Play ();
		controller.activatedSqare++;
		controller.checkFinish ();
	}

	public void setMainRomb (Level033Romb romb)
	{

		if (romb.currentIndex < romb.startIndex && mainRomb == null) {
			if (romb.arrSqare [romb.currentListIndex].Count == 0) {
				// Example: romb at (1, 0.5), square at (1, 0) and sqareSize 0.6 give a distance of
				// 0.5 and an x offset of 0, so the square joins.
				if (Vector2.Distance (new Vector2 (romb.transform.position.x, romb.transform.position.y), new Vector2 (gameObject.transform.position.x, gameObject.transform.position.y)) <= controller.sqareSize) {
					if (Mathf.Abs (romb.transform.position.x - gameObject.transform.position.x) < delta || Mathf.Abs (romb.transform.position.y - gameObject.transform.position.y) < delta) {
						setMainRombSurely (romb);
					}	
				}
			} else {
				Vector3 pos = romb.arrSqare [romb.currentListIndex] [romb.arrSqare [romb.currentListIndex].Count - 1].transform.position;
				if (Vector2.Distance (new Vector2 (pos.x, pos.y), new Vector2 (gameObject.transform.position.x, gameObject.transform.position.y)) <= controller.sqareSize) {
					// The alignment test is still against the romb and not the last square, so a
					// chain must stay in the romb's row or column.
					if (Mathf.Abs (romb.transform.position.x - gameObject.transform.position.x) < delta || Mathf.Abs (romb.transform.position.y - gameObject.transform.position.y) < delta) {
						setMainRombSurely (romb);
					}	
				}
			}
		} else if (romb.currentIndex < romb.startIndex && mainRomb != null && mainRomb.Equals (controller.activeRomb)) {
			controller.activeRomb.setCurrentList (this);
		}
	}

	public void clearSquare ()
	{
		if (mainRomb != null) {
			gameObject.GetComponent<SpriteRenderer> ().color = Color.white;
			mainRomb.currentIndex--;
			mainRomb.updateLabel ();
			mainRomb = null;
			controller.deactivateSqareAudio.Play ();
			controller.activatedSqare--;
		}	
	}

}
