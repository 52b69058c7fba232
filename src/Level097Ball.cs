/*
 * A ball drops 3.1 units and must land on the wheel segment whose name contains its current
 * color's name. A match bounces it back up, picks a random new color and counts the score down
 * from 12; at zero it hides the ball and the mini-game. A mismatch restarts the level after 0.5 s.
 */
using UnityEngine;
using System.Collections.Generic;

public class Level097Ball : MonoBehaviour {

	public List<Color> colors = new List<Color> ();
	/// <summary>
	/// Read by the same index as colors, so colors[i] must be the color named here at i; until the
	/// first hit, colorIndex is 0, so a landing matches only red.
	/// </summary>
	private string[] arrColorsName = new string[] {"red", "blue", "orange","pink","green", "yellow"}; 
	private Vector3 startPos;
	public GameObject effect;
	private int colorIndex;
	private int score = 12;
	public UILabel scoreText;
	public AudioSource magicAudio;
	public AudioSource errorAudio;
	public AudioSource springAudio;
	// Use this for initialization
	void Start () {
		Invoke ("moveBottom", 0.5f);
		startPos = this.transform.position;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	private void moveTop()
	{
		TweenPosition.Begin (gameObject, 0.8f, startPos);
	}

	private void moveBottom()
	{
		// Drops 3.1 below wherever the ball is now, over 0.8 s.
		TweenPosition.Begin (gameObject, 0.8f, new Vector3 (transform.position.x, transform.position.y - 3.1f, transform.position.z));
	}

	private void newColor()
	{
		colorIndex = Random.Range (0, colors.Count);
		GetComponent<SpriteRenderer> ().color = colors [colorIndex];
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		if (col.gameObject.name.Contains ("color")) {
			if(col.gameObject.name.Contains(arrColorsName[colorIndex]))
			{
				springAudio.Play();
				moveTop();
				// moveTop takes 0.8 s, so the next drop starts as the ball arrives back at the
				// top.
				Invoke("moveBottom", 0.8f);
				newColor();
				score--;
				scoreText.text = string.Empty + score;
				if(score == 0)
				{
					// Cancels the pending drop before the ball is deactivated.
					CancelInvoke();
					magicAudio.Play();
					gameObject.SetActive(false);
					Invoke("hideMinigame", 0.5f);
				}
			}
			else
			{
				errorAudio.Play();
				Invoke("restartLevel", 0.5f);
			}
		}
	}

	public void restartLevel()
	{
		FindObjectOfType<RestartLevel> ().restartLevel ();
	}

	private void hideMinigame()
	{
		GameObject.Find ("Items").GetComponent<Level097Controller> ().hideMinigame();
	}

	void OnTriggerExit2D(Collider2D col)
	{
		if (col.gameObject.name == "name_obj") {

		}
	}
}
