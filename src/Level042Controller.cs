/*
 * Runs a swap puzzle in which the player selects one soap, then a neighbour within 1.5 units, and
 * the two trade places by tween. After each swap, checkFinish tests every soap's isTruePos. When
 * all are true, the board slides away and the exit opens.
 */
using UnityEngine;

public class Level042Controller : MonoBehaviour {

	public GameObject bigCollider;
	

	public GameObject[] arrSoaps;

	private GameObject activeSoap;
	private GameObject secondSoap;

	public AudioSource magicAudio;
	public AudioSource clickAudio;
    public AudioSource swipeAudio;

	void Start()
	{
		Input.multiTouchEnabled = false;
	}
	public void clickToSoap(GameObject soap)
	{
	    clickAudio.Play();
		// Clicking the selected soap again deselects it. A second soap farther than 1.5 units away
		// is ignored, and the selection stays.
		if (activeSoap == soap) {
			activeSoap.GetComponent<SpriteRenderer> ().color = Color.white;
			activeSoap = null;
		} else {
			if (activeSoap == null) {
				activeSoap = soap;
				activeSoap.GetComponent<SpriteRenderer> ().color = new Color32 (193, 193, 193, 255);
			} else {
				if (Vector3.Distance (soap.transform.position, activeSoap.transform.position) < 1.5f) {
				    bigCollider.SetActive(true);
					secondSoap = soap;
					secondSoap.GetComponent<SpriteRenderer> ().color = new Color32 (193, 193, 193, 255);
					// Both soaps stay tinted gray for 0.5 s before they move.
					Invoke ("moveSoap", 0.5f);
				}
			}
		}
	}

	void moveSoap()
    {
        swipeAudio.Play();
		Vector3 activeSoapPos = activeSoap.transform.position;
		TweenPosition.Begin (activeSoap, 0.2f, secondSoap.transform.position);
		TweenPosition.Begin (secondSoap, 0.2f, activeSoapPos);
		activeSoap.GetComponent<SpriteRenderer> ().color = Color.white;
		secondSoap.GetComponent<SpriteRenderer> ().color = Color.white;

        // Runs after the 0.2 s tweens have finished.
        Invoke ("checkFinish", 0.25f);
	}

	void disableActiveSoap()
	{
		activeSoap = null;
	    bigCollider.SetActive(false);
	}

	void checkFinish()
	{
		int truePos = 0;
		for (int i = 0; i < arrSoaps.Length; i++) {
			if (arrSoaps [i].GetComponent<Level042Soap> ().isTruePos) {
				truePos++;
			} else {
				// Only an incomplete board clears the selection and switches bigCollider off; a
				// finished board leaves bigCollider on.
				disableActiveSoap ();
				break;
			}
		}
		if (truePos == arrSoaps.Length) {
			CancelInvoke ();
			magicAudio.Play ();
			Invoke ("hideSoups", 1f);
		} 
	}

	void hideSoups()
	{
		TweenPosition.Begin (gameObject, 1f, new Vector3(5f, 0f, 0f));
		Invoke ("openDoor", 1f);
	}

	public void openDoor()
	{
		GetComponent<AudioSource> ().Play ();
		GameObject.Find ("Exit").GetComponent<Exit> ().openDelayed_1 ();
	}

	void Update () {

	}
}
