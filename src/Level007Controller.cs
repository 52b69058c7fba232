/*
 * Runs a tuning mini-game in which a stick is nudged along x while the digital lock is hidden.
 * Each button shows its pressed sprite on touch-down. On touch-up it restores the normal sprite,
 * plays a click and tweens the stick 0.05 units over 0.2 seconds. Movement is kept between the
 * starting x saved in Start and x = 1. After onOpenDoor runs, showMiniGame no longer opens the
 * panel.
 */
using UnityEngine;

public class Level007Controller : MonoBehaviour
{

	public GameObject minigame;
	public GameObject leftButton;
	public GameObject leftButtonPressed;
	public GameObject rightButton;
	public GameObject rightButtonPressed;
	public GameObject stick;
	public GameObject digitalLock;
	public GameObject cifra;
	private Vector3 stickStartPos;
	public AudioSource clickAudio;

	private bool isDoorOpen;
	
	private void Start ()
	{
		stickStartPos = stick.transform.localPosition;
	}

	public void showMiniGame ()
	{
		if (isDoorOpen) {
			return;
		}
		minigame.SetActive (true);
		digitalLock.SetActive (false);
		cifra.SetActive (true);
		clickAudio.Play ();
	}

	public void hideMiniGame ()
	{
		minigame.SetActive (false);
		digitalLock.SetActive (true);
		cifra.SetActive (false);
	}

	public void leftButtonTouchDown ()
	{
		leftButton.GetComponent<SpriteRenderer> ().enabled = false;
		leftButtonPressed.GetComponent<SpriteRenderer> ().enabled = true;
	}

	public void leftButtonTouchUp ()
	{
		leftButton.GetComponent<SpriteRenderer> ().enabled = true;
		leftButtonPressed.GetComponent<SpriteRenderer> ().enabled = false;
		moveStickLeft ();
		clickAudio.Play ();
	}

	public void rightButtonTouchDown ()
	{
		rightButton.GetComponent<SpriteRenderer> ().enabled = false;
		rightButtonPressed.GetComponent<SpriteRenderer> ().enabled = true;
	}

	public void rightButtonTouchUp ()
	{
		rightButton.GetComponent<SpriteRenderer> ().enabled = true;
		rightButtonPressed.GetComponent<SpriteRenderer> ().enabled = false;
		moveStickRight ();
		clickAudio.Play ();
	}

	private void moveStickRight ()
	{
		// The check and the target both use the current position rather than a tween's end point,
		// and y and z are reset to their starting values.
		if (stick.transform.localPosition.x < 1f) {
			TweenPosition.Begin (stick, 0.2f, new Vector3 (stick.transform.localPosition.x + 0.05f, stickStartPos.y, stickStartPos.z));
		} 
	}

	private void moveStickLeft ()
	{
		if (stick.transform.localPosition.x > stickStartPos.x) {
			TweenPosition.Begin (stick, 0.2f, new Vector3 (stick.transform.localPosition.x - 0.05f, stickStartPos.y, stickStartPos.z));
		}
	}

	public void onOpenDoor ()
	{
		isDoorOpen = true;
	}

	private void Update ()
	{
	}
}
