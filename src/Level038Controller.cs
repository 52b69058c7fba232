/*
 * Rotates six circles around a clicked button. The colliders group is moved onto the button, and
 * its children named colider1, colider2 and so on are switched on one every 0.02 seconds. After
 * the last one, checkCircles parks the group, turns the children off and, if exactly six circles
 * were caught, moves each circle to the next one's position. Half a second later the level ends if
 * every finish collider reports a gray circle.
 */
using UnityEngine;

public class Level038Controller : MonoBehaviour {

	public GameObject colliders;

	public GameObject bigCollider;

	public GameObject[] arrFinishColliders;

	public AudioSource magicAudio;

	public AudioSource clickAudio;

	private int collidersChildIndex = 1;

	/// <summary>
	/// Holds the six circle positions captured before a rotation.
	/// </summary>
	private Vector3[] arrPositions = new Vector3[6];

	void Start ()
	{
	}

	public void clickToButton (GameObject button)
	{
		// A click during a sweep is ignored; collidersChildIndex is back to 1 once it is checked.
		if (collidersChildIndex > 1) {
			return;
		}
		clickAudio.Play();
		colliders.transform.position = button.transform.position;
		colliders.GetComponent<Level038Collider> ().arrCircles.Clear ();
		enableColiders ();
	}

	//Устанавливает колайдеры
	private void enableColiders ()
	{
		// With six children, successive calls switch on colider1 through colider6 and leave
		// collidersChildIndex at 7 until checkCircles resets it.
		for (int i = 0; i < colliders.transform.childCount; i++) {
			if (colliders.transform.GetChild (i).gameObject.name == "colider" + collidersChildIndex) {
				colliders.transform.GetChild (i).gameObject.SetActive (true);
				Invoke ("enableColiders", .02f);
				// After the last child, the pending enableColiders is cancelled and checkCircles runs.
				if (collidersChildIndex == colliders.transform.childCount) {
					CancelInvoke ("enableColiders");
					Invoke ("checkCircles", .2f);
				}
				collidersChildIndex++;
				break;
			}
		}
	}

	//Меняет круги местами, если они попали в колайдеры
	private void checkCircles ()
	{
		collidersChildIndex = 1;
		colliders.transform.position = new Vector3(4f, 0f, 0f);
		for (int i = 0; i < colliders.transform.childCount; i++) {
			colliders.transform.GetChild (i).gameObject.SetActive (false);
		}
		// Any count other than six leaves every circle where it is and skips the finish check.
		if (colliders.GetComponent<Level038Collider> ().arrCircles.Count == 6) {
			for (int i = 0; i < colliders.GetComponent<Level038Collider> ().arrCircles.Count; i++) {
				arrPositions [i] = (colliders.GetComponent<Level038Collider> ().arrCircles [i] as GameObject).transform.position;
			}
			for (int i = 0; i < colliders.GetComponent<Level038Collider> ().arrCircles.Count; i++) {
				// Circles move in the order they entered the trigger: circle i goes to circle
				// i+1's place, and circle 5 wraps to circle 0's place.
				if (i == 5) {
					TweenPosition.Begin ((colliders.GetComponent<Level038Collider> ().arrCircles [i] as GameObject), .1f, arrPositions [0]);
				} else {
					TweenPosition.Begin ((colliders.GetComponent<Level038Collider> ().arrCircles [i] as GameObject), .1f, arrPositions [i + 1]);
				}
			}
			Invoke ("checkFinish", .5f);
		}
	}

	public void checkFinish ()
	{
		int count = 0;
		for (int i = 0; i < arrFinishColliders.Length; i++) {
			if (arrFinishColliders [i].GetComponent<Level038FinishCollider> ().isCollised) {
				count = count + 1;
			}
		}
		if (count == arrFinishColliders.Length) {
			magicAudio.Play();
			bigCollider.SetActive (true);
			Invoke ("hideDesk", .5f);
		}
	}

	private void hideDesk ()
	{
		TweenScale.Begin (gameObject, 1f, Vector3.zero);
		Invoke ("openDoor", 1.3f);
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
