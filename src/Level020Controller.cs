/*
 * Checks words drawn across letter buttons against arrTexts, comparing case-insensitively. A match
 * reveals the matching stick, plays the magic sound, and greys out and locks the used buttons in a
 * color that no later word reuses. A miss plays the error sound and resets only the used buttons'
 * sprites. Once all three sticks are shown, the minigame slides up and the door opens.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
public class Level020Controller : MonoBehaviour {
	public GameObject wordCollider;
	public GameObject text1stick;
	public GameObject text2stick;
	public GameObject text3stick;
	public GameObject minigame;
	public GameObject[] arrButtons;
	public Sprite sprGraySquare;
	public Text[] arrTexts;
	public AudioSource magicAudio;
	public AudioSource errorAudio;
	public Color [] arrCollors;
	/// <summary>
	/// Working copy of arrCollors, filled in Start; each found word removes the color it used.
	/// </summary>
	private	ArrayList colors = new ArrayList();
	public string currentWord;
	void Start () {
		for (int i = 0; i < arrCollors.Length; i++) {
			colors.Add (arrCollors [i]);
		}
	}
	public void checkWord()
	{
		bool isEquals = false;
		for (int i = 0; i < arrTexts.Length; i++) {
			if (arrTexts [i].text.ToUpper() == currentWord.ToUpper ()) {
				// Only indexes 0 to 2 have a stick, so a match at a higher index counts as found
				// but reveals nothing.
				if (i == 0)
					text1stick.SetActive (true);
				else if (i == 1)
					text2stick.SetActive (true);
				else if (i == 2)
					text3stick.SetActive (true);
				isEquals = true;
				magicAudio.Play ();
				disableColliders ();
				break;
			}
		}
		if (!isEquals)
			restart ();
		// Cleared after every check so that the next stroke starts from an empty word.
		currentWord = string.Empty;
		if (text1stick.activeSelf && text2stick.activeSelf && text3stick.activeSelf) {
			Invoke ("hideMinigame", 1f);
			minigame.GetComponent<BoxCollider2D> ().enabled = true;
		}
	}
	void hideMinigame()
	{
		// Slides the minigame to world y = 8, keeping its x and z.
		TweenPosition.Begin (minigame, 1f, new Vector3(minigame.transform.position.x,8,minigame.transform.position.z));
		Invoke ("openDoor", 1f);
	}

	private void disableColliders()
	{
		// The integer Range excludes its maximum, so with 3 colors left rand is 0, 1 or 2; each
		// found word needs at least one color left.
		int rand = Random.Range (0, colors.Count);
		for (int i = 0; i < arrButtons.Length; i++) {
			if (arrButtons [i].GetComponent<Level020Button> ().isWordWriting) {
				arrButtons [i].GetComponent<Level020Button> ().isWordWriting = false;
				arrButtons [i].GetComponent<BoxCollider2D> ().enabled = false;
				arrButtons [i].GetComponent<SpriteRenderer> ().sprite = sprGraySquare;
				arrButtons [i].GetComponent<SpriteRenderer> ().color =(Color) colors[rand];
			}
		}
		// The color is removed after the loop so that every button in this word shares it.
		colors.RemoveAt (rand);
	}
	private void restart()
	{
		// The isPlaying check keeps a clip that is already playing from restarting.
		if (!errorAudio.isPlaying)
			errorAudio.Play ();
		// Colliders stay enabled and colors are untouched here, so these buttons can be used
		// again.
		for (int i = 0; i < arrButtons.Length; i++) {
			if (arrButtons [i].GetComponent<Level020Button> ().isWordWriting) {
				arrButtons [i].GetComponent<Level020Button> ().isWordWriting = false;
				arrButtons [i].GetComponent<SpriteRenderer> ().sprite = sprGraySquare;
			}
		}
	}
	public void openDoor()
	{
		gameObject.GetComponent<AudioSource> ().Play ();
		GameObject.Find ("Exit").GetComponent<Exit> ().openDelayed_1 ();
	}


	void Update () {
		
	}
}
