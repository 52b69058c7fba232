/*
 * Runs a swap puzzle. The first click marks a stone, and the second click swaps the two stones'
 * sprites half a second later. After each swap the code checks whether every stone's sprite name
 * matches its own GameObject name. topCollider is active while a swap is pending and again after
 * the win, and the win chain hides the center diamond, slides the board to x 5 and opens the exit.
 */
using UnityEngine;

public class Level034Controller : MonoBehaviour {

	public GameObject[] arrStones;

	private GameObject activatedObj;

	private GameObject clickStone;

	public GameObject topCollider;

	public GameObject centerDiamond;

	private Sprite sprActive;

	public AudioSource magicAudio;

	public AudioSource clickAudio;


	void Start ()
	{

	}

	public void clickToStone (GameObject stone)
	{
		clickAudio.Play();
		clickStone = stone;
		activatedObj = null;
		//Ищем активированный обьект если он есть
		for (int i = 0; i < arrStones.Length; i++) {
			if (arrStones [i].GetComponent<Level034Stone> ().isActivated) {
				activatedObj = arrStones [i];
			}
		}

		if (activatedObj != null) { //Если есть активированный обьект
			activatedObj.GetComponent<Level034Stone> ().isActivated = false;
			stone.GetComponent<SpriteRenderer> ().color = Color.green;
			// Clicking the marked stone again makes it both sides of the swap, so its sprite stays
			// the same.
			Invoke ("rotateImage", .5f);
			topCollider.SetActive (true);
		} else { //Если нету то активируем
			stone.GetComponent<Level034Stone> ().isActivated = true;
			stone.GetComponent<SpriteRenderer> ().color = Color.green;
		}
	}

	private void rotateImage ()
	{
		topCollider.SetActive (false);
		// sprActive only holds the first sprite while the two sprites are exchanged.
		sprActive = activatedObj.GetComponent<SpriteRenderer> ().sprite;
		activatedObj.GetComponent<SpriteRenderer> ().sprite = clickStone.GetComponent<SpriteRenderer> ().sprite;
		clickStone.GetComponent<SpriteRenderer> ().sprite = sprActive;
		activatedObj.GetComponent<SpriteRenderer> ().color = Color.white;
		clickStone.GetComponent<SpriteRenderer> ().color = Color.white;
		Invoke ("checkFinish", .5f);
	}

	private void checkFinish ()
	{
		int count = 0;
		for (int i = 0; i < arrStones.Length; i++) {
			if (arrStones [i].GetComponent<SpriteRenderer> ().sprite.name == arrStones [i].name) {
				count = count + 1;
			}
		}

		if (count == arrStones.Length) {
			topCollider.SetActive (true);
			magicAudio.Play ();
			centerDiamond.SetActive (false);
			Invoke ("hideMinigame", 1.5f);
		}
	}

	private void hideMinigame ()
	{
		TweenPosition.Begin (gameObject, 1f, new Vector3 (5, transform.position.y, 0));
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
