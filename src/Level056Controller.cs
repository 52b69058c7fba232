/*
 * Reacts to puzzle actions through its public methods. clickToBag shows three lists and slides
 * them out. katridjToPrinter consumes the active inventory item and sets the number display to
 * sprNum2, but only while the display's sprite name contains 0. cardToLock needs katridj inactive
 * and a 0 display; it then consumes the item, shows card2 and runs a timed sequence that ends with
 * the exit opening. The number sprite's name is the shared state that Level056List also reads and
 * changes.
 */
using UnityEngine;

public class Level056Controller : MonoBehaviour {

  public GameObject list1;
  public GameObject list2;
  public GameObject list3;
  public GameObject number;
  public GameObject katridj;
  public GameObject card2;

  public GameObject man;
  public Sprite sprNum0;
  public Sprite sprNum1;
  public Sprite sprNum2;
  public AudioSource beepAudio;
  public AudioSource listAudio;
  public AudioSource xeroxAudio;

	// Use this for initialization
	void Start () {
	
	}

  public void clickToBag() {
    listAudio.Play();
    list1.SetActive(true);
    list2.SetActive(true);
    list3.SetActive(true);
    TweenPosition.Begin(list1, 0.4f, new Vector3(list1.transform.position.x + 1.1f, list1.transform.position.y, list1.transform.position.z));
    // list2 and list3 take list1's y and z, so all three lists end on one row with different x
    // offsets and durations.
    TweenPosition.Begin(list2, 0.5f, new Vector3(list2.transform.position.x + 2.1f, list1.transform.position.y, list1.transform.position.z));
    TweenPosition.Begin(list3, 0.6f, new Vector3(list3.transform.position.x + 3.1f, list1.transform.position.y, list1.transform.position.z));
  }

  public void katridjToPrinter() {
    // State is read from the sprite name; with no 0 in it, nothing happens and the inventory item
    // is kept.
    if (number.GetComponent<SpriteRenderer>().sprite.name.Contains("0")) {
      GameObject.FindObjectOfType<Inventory>().removeActiveEntity();
      number.GetComponent<SpriteRenderer>().sprite = sprNum2;
    }
  }

  public void cardToLock() {
    if (!katridj.activeSelf && number.GetComponent<SpriteRenderer>().sprite.name.Contains("0")) {
      GameObject.FindObjectOfType<Inventory>().removeActiveEntity();
      card2.SetActive(true);
      // The beep plays at 0.2 s, the man starts leaving at 1 s, and the exit opens 1 s after
      // hideMan.
      Invoke("playBeedAudio", 0.2f);
      Invoke("hideMan", 1);
    }
  }

  private void playBeedAudio() {
    beepAudio.Play();
  }

  private void hideMan() {
    TweenPosition.Begin(man, 0.8f, new Vector3(-4.5f , man.transform.position.y, man.transform.position.z));
    Invoke("openDoor", 1);
  }

  public void openDoor() {
    GetComponent<AudioSource>().Play();
    GameObject.Find("Exit").GetComponent<Exit>().openDelayed_1();
  }

	// Update is called once per frame
	void Update () {
	
	}
}
