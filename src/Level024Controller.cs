/*
 * Runs a golf-style shot. Item actions reveal the ball and the left stick; holding the stick
 * starts hp bouncing between local y 1.1 and -1.1 every 0.5 s. On release the ball moves right by
 * 1.2 times the distance of hp's world y from 1, and the bouncing stops. 0.6 s later the ball
 * either slides into the hole, after which the door opens, or resets along with the stick and hp.
 */
using UnityEngine;

public class Level024Controller : MonoBehaviour 
{
	public GameObject cup;
	public GameObject cupBottom;
	public GameObject ballInCup;
	public GameObject ball;
	public GameObject hockeyStick;
	public GameObject hockeyStickLeft;
	public GameObject hp;
	public GameObject hole;
	/// <summary>
	/// The ball is stored in world space and hp in local space, matching how each is reset in
	/// ballToStartPos.
	/// </summary>
	private Vector3 ballStartPos;
	private Vector3 hpStartPos;
	public AudioSource magicAudio;

	void Start () 
	{
		ballStartPos = ball.transform.position;
		hpStartPos = hp.transform.localPosition;
	}
	public void cupToBottom()
	{
		cup.SetActive (false);
		cupBottom.SetActive (true);
		Invoke ("showBallFromCup", 0.2f);
	}
	private void showBallFromCup()
	{
		ballInCup.SetActive (true);
		TweenPosition.Begin(ballInCup, 0.6f, new Vector3(ballInCup.transform.position.x+0.3f,ballInCup.transform.position.y-0.3f,ballInCup.transform.position.z));
	}
	public void showBall()
	{
		ball.GetComponent<SpriteRenderer> ().enabled = true;
		Destroy (ball.GetComponent<BoxCollider2D> ());
		ball.AddComponent<BoxCollider2D> ();
	}
	public void hockeyStickToInventory()
	{
		hockeyStick.GetComponent<SpriteRenderer> ().enabled = true;
	}
	public void showHockeyStickLeft()
	{
		hockeyStickLeft.GetComponent<SpriteRenderer> ().enabled = true;
	}
	public void onStickTouchUp()
	{
		if (ball.GetComponent<SpriteRenderer> ().enabled && hockeyStickLeft.GetComponent<SpriteRenderer> ().enabled) {
			// For example, hp at world y = 3 moves the ball |1.2 × (3 − 1)| = 2.4 units, and y =
			// −2 moves it 3.6; anything above 2.5 turns on the flyBall child.
			TweenPosition.Begin (ball, 0.5f, new Vector3 (ball.transform.position.x+Mathf.Abs(1.2f*(hp.transform.position.y-1f)),ball.transform.position.y,ball.transform.position.z));
			if (Mathf.Abs (1.2f * (hp.transform.position.y - 1f))>2.5f)
				ball.transform.Find ("flyBall").gameObject.SetActive (true);
			// Cancels the movehpTop/movehpBottom ping-pong; the zero-length tween then pins hp at
			// its current local position.
			CancelInvoke ();
			TweenPosition.Begin (hp, 0, new Vector3 (hp.transform.localPosition.x, hp.transform.localPosition.y, hp.transform.localPosition.z));
			Invoke ("ballToStartPos", 0.6f);
			Invoke ("stickToStartRot", 0.2f);
			// The stick stays unclickable until the ball resets, and it is re-enabled only on a
			// miss.
			hockeyStickLeft.GetComponent<BoxCollider2D> ().enabled = false;
			// The stick shows at 20 degrees for 0.2 s, mirroring the −20 degree wind-up from touch
			// down.
			hockeyStickLeft.transform.rotation = Quaternion.Euler (new Vector3 (0, 0, 20));
			ball.GetComponent<AudioSource> ().Play ();
		}
	}
	private void stickToStartRot()
	{
		hockeyStickLeft.transform.rotation = Quaternion.Euler (new Vector3 (0, 0, 0));
	}
	public void onStickTouchDown()
	{
		if (ball.GetComponent<SpriteRenderer> ().enabled && hockeyStickLeft.GetComponent<SpriteRenderer> ().enabled) {
			movehpTop ();
			hockeyStickLeft.transform.rotation = Quaternion.Euler (new Vector3 (0, 0, -20));
		}
	}
	private void movehpTop()
	{
		// Both bounce tweens keep hp's current local x and z.
		TweenPosition.Begin (hp, 0.5f, new Vector3 (hp.transform.localPosition.x, 1.1f, hp.transform.localPosition.z));
		Invoke ("movehpBottom", 0.5f);
	}
	private void movehpBottom()
	{
		TweenPosition.Begin (hp, 0.5f, new Vector3 (hp.transform.localPosition.x, -1.1f, hp.transform.localPosition.z));
		Invoke ("movehpTop", 0.5f);
	}
	private void ballToStartPos()
	{
		ball.transform.Find ("flyBall").gameObject.SetActive (false);
		// isCollised is read 0.6 s after the shot, once the 0.5 s ball tween has ended.
		if (!ball.GetComponent<Level024Ball> ().isCollised) {
			TweenPosition.Begin (ball, 0, ballStartPos);
			hockeyStickLeft.GetComponent<BoxCollider2D> ().enabled = true;
			TweenPosition.Begin(hp, 0, hpStartPos);
		}
		else 
		{
			// On a hit the ball slides to 0.2 below the hole's center; the stick collider stays
			// off, so no further shots are possible.
			TweenPosition.Begin (ball, 0.5f, new Vector3 (hole.transform.position.x, hole.transform.position.y-0.2f, ball.transform.position.z));
			Invoke ("playMagicAudio", 0.7f);

		}
	}
	private void playMagicAudio()
	{
		magicAudio.Play ();
		Invoke ("openDoor", 1f);
	}

	public void openDoor()
	{
		gameObject.GetComponent<AudioSource> ().Play ();
		GameObject.Find ("Exit").GetComponent<Exit> ().openDelayed_1 ();
	}

	void Update () 
	{

	}
}
