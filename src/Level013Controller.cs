/*
 * Runs a tap-to-fly helicopter mini-game. The first tap makes the rigidbody dynamic, hides the
 * hint hand, starts the pipes' Animator and, one second later, starts the scrolling grass and
 * clouds. Each later tap pushes the helicopter up with a force of 200. The grass loops by snapping
 * to its start and tweening 4 units left every 2 seconds. Each frame, Update moves a cloud that
 * has reached x -4.6 forward by 9.2 and restarts both cloud tweens. restartMnigame repositions the
 * helicopter and restarts the scrolling.
 */
using UnityEngine;

public class Level013Controller : MonoBehaviour
{
	public GameObject helicopter;
	public GameObject grass;
	public GameObject minigame;
	public GameObject lblScore;
	public GameObject trubi;
	public GameObject heliCollider;
	public GameObject hand;
	public GameObject clouds1;
	public GameObject clouds2;

	private Vector3 grassStartPos;
	private Vector3 heliStartPos;

	public AudioSource boomAudio;
	public AudioSource clickAudio;

	private bool isHandVisible;
	private void Start () 
	{
		grassStartPos = grass.transform.position;
		heliStartPos = helicopter.transform.position;
	}

	public void showMiniGame ()
	{
		lblScore.SetActive (!minigame.activeSelf);
		minigame.SetActive (!minigame.activeSelf);
		// isHandVisible is set by the first helicopter tap, so after that this panel never shows
		// the hand again.
		if (!isHandVisible) {
			hand.SetActive (true);
		}
		clickAudio.Play ();
	}

	public void clickToHelicopter ()
	{
		if (!isHandVisible) {
			Invoke ("animateGrass", 1f);
			Invoke ("animateClouds", 1f);
			trubi.GetComponent<Animator> ().enabled = true;
			if (helicopter.GetComponent<Rigidbody2D> ().isKinematic) {
				helicopter.GetComponent<Rigidbody2D> ().isKinematic = false;
			}
			isHandVisible = true;
			hand.SetActive (false);
		} else {
			helicopter.GetComponent<Rigidbody2D> ().AddForce (new Vector2 (0f, 200f));
		}
		clickAudio.Play ();
	}

	public void disableGrassAnimation ()
	{
		// CancelInvoke stops every pending call on this component, including a scheduled cloud
		// start or collider re-enable, not just the grass loop.
		CancelInvoke ();
		TweenPosition.Begin (grass, 0f, new Vector3 (grass.transform.position.x, grass.transform.position.y, -1));
	}

	private void animateGrass ()
	{
		grass.transform.position = grassStartPos;
		TweenPosition.Begin (grass, 2f, new Vector3 (grass.transform.position.x -4f, grass.transform.position.y, -1));
		Invoke ("animateGrass", 2f);
	}
	private void animateClouds ()
	{
		// clouds2 travels twice as far in twice the time, so both clouds move at 0.92 units per
		// second.
		TweenPosition.Begin (clouds1, 5f, new Vector3 (clouds1.transform.position.x -4.6f, clouds1.transform.position.y, clouds1.transform.localPosition.z));
		TweenPosition.Begin (clouds2, 10f, new Vector3 (clouds2.transform.position.x -9.2f, clouds2.transform.position.y, clouds2.transform.localPosition.z));
	}

	public void cloudsToStartPos ()
	{
		TweenPosition.Begin (clouds1, 0f, new Vector3 (0f, clouds1.transform.position.y, clouds1.transform.localPosition.z));
		TweenPosition.Begin (clouds2, 0f, new Vector3 (4.6f, clouds2.transform.position.y, clouds2.transform.localPosition.z));
	}

	public void pauseCloudsAnimation ()
	{
		TweenPosition.Begin (clouds1, 0f, new Vector3 (clouds1.transform.position.x , clouds1.transform.position.y, clouds1.transform.localPosition.z));
		TweenPosition.Begin (clouds2, 0f, new Vector3 (clouds2.transform.position.x , clouds2.transform.position.y, clouds2.transform.localPosition.z));
	}

	public void restartMnigame ()
	{
		helicopter.GetComponent<Rigidbody2D> ().isKinematic = false;
		Invoke ("animateGrass", 1f);
		Invoke ("animateClouds", 1f);
		helicopter.SetActive (true);
		helicopter.transform.position = heliStartPos;
		Invoke ("enableHeliCollider", 0.5f);
	}

	private void enableHeliCollider ()
	{
		helicopter.GetComponent<PolygonCollider2D>().enabled = true;
	}

	private void Update ()
	{
		if (clouds1.transform.position.x <= -4.6f) {
			TweenPosition.Begin (clouds1, 0f, new Vector3 (clouds1.transform.position.x + 9.2f, clouds1.transform.position.y, clouds1.transform.localPosition.z));
			animateClouds ();
		}
		if (clouds2.transform.position.x <= -4.6f) {
			TweenPosition.Begin (clouds2, 0f, new Vector3 (clouds2.transform.position.x + 9.2f, clouds2.transform.position.y, clouds2.transform.localPosition.z));
			animateClouds ();
		}
	}
}
