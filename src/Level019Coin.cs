/*
 * Slides a coin one unit along a grid axis on each move call, unless swiping is locked, and it
 * locks every coin through the controller while it moves. On trigger contact with an object named
 * col1 or another coin, it tweens back to its last resting position and unlocks after 0.2 s. On
 * contact with a "collider" cell, it snaps onto that cell and records the cell as its new resting
 * position. When the object named coinMain reaches collider2Exit, it plays the controller's magic
 * sound, shrinks to nothing and calls the controller's hideMinigame.
 */
using UnityEngine;

public class Level019Coin : MonoBehaviour {
	/// <summary>
	/// Last resting local position, used as the bounce-back target; it is replaced each time the
	/// coin snaps onto a cell.
	/// </summary>
	private Vector3 startPos;
	/// <summary>
	/// The controller sets this true on every coin in disableCoinColliders and false in
	/// enableCoinColliders; while it is true, move calls do nothing.
	/// </summary>
	public bool isSwipe;
	private Level019Controller controller;
	void Start () {
		startPos = transform.localPosition;
		controller = FindObjectOfType<Level019Controller>();
	}
	public void moveRight()
	{
		if(!isSwipe)
		{
			// The target comes from the current localPosition, so a coin at x = 2 tweens to x = 3
			// over 0.5 s; the lock call then blocks further moves until a trigger response
			// unlocks.
			TweenPosition.Begin(gameObject,0.5f,new Vector3(gameObject.transform.localPosition.x+1,gameObject.transform.localPosition.y, gameObject.transform.localPosition.z));
			controller.disableCoinColliders ();
		}
	}
	public void moveLeft()
	{
		if(!isSwipe)
		{
			TweenPosition.Begin(gameObject,0.5f,new Vector3(gameObject.transform.localPosition.x-1,gameObject.transform.localPosition.y, gameObject.transform.localPosition.z));
			controller.disableCoinColliders ();
		}
	}
	public void moveUp()
	{
		if(!isSwipe)
		{
			TweenPosition.Begin(gameObject,0.5f,new Vector3(gameObject.transform.localPosition.x,gameObject.transform.localPosition.y+1, gameObject.transform.localPosition.z));
			controller.disableCoinColliders ();
		}
	}
	public void moveDown()
	{
		if(!isSwipe)
		{
			TweenPosition.Begin(gameObject,0.5f,new Vector3(gameObject.transform.localPosition.x,gameObject.transform.localPosition.y-1, gameObject.transform.localPosition.z));
			controller.disableCoinColliders ();
		}
	}
	void OnTriggerEnter2D(Collider2D col) {
		if (col.gameObject.name.Contains ("col1")||col.gameObject.name.Contains ("coin")) {
			// The coin returns to startPos over 0.2 s, and swiping is re-enabled only once that
			// tween has had time to finish.
			TweenPosition.Begin (gameObject, 0.2f, startPos);
			Invoke ("enableSwipe", 0.2f);
		}
		if (col.gameObject.name.Contains ("collider")) {
			// Takes the cell's x and y but keeps the coin's own z.
			startPos = new Vector3(col.gameObject.transform.localPosition.x,col.gameObject.transform.localPosition.y,gameObject.transform.localPosition.z);
			TweenPosition.Begin (gameObject, 0.2f, startPos);
			// The exit case never calls enableSwipe, so the coins stay locked while the ending
			// sequence runs.
			if (gameObject.name == "coinMain" && col.gameObject.name == "collider2Exit") {
				Invoke ("playMagicAudio", 0.4f);
			} else
				Invoke ("enableSwipe", 0.2f);
		}
	}
	void playMagicAudio()
	{
		controller.magicAudio.Play ();
		TweenScale.Begin (gameObject, 1f, Vector3.zero);
		// The 1.2 s delay lets the 1 s shrink finish before the minigame is hidden.
		Invoke ("hideMinigame", 1.2f);
	}
	void hideMinigame()
	{
		controller.hideMinigame ();
	}
	void enableSwipe()
	{
		controller.enableCoinColliders ();
	}
	void OnTriggerExit2D(Collider2D col) {
		if (col.gameObject.name.Contains ("collider")) {
		}
	}
	void Update () {
		
	}
}
