/*
 * A sheet that the player drags onto the object named Printer. When it is released over the
 * printer and the number display's sprite name lacks 0, the sheet hides, the display drops (2
 * becomes 1, anything else becomes 0) and the copier sound plays. 4.5 s later a visible copy flies
 * to a fixed point and is then deactivated. In every other case the sheet tweens back to where the
 * touch began.
 */
using UnityEngine;

public class Level056List : MonoBehaviour {

  private bool isCollised;

  private Vector3 startPos;
  private Level056Controller controller;
  private GameObject clone;
  private GameObject deleteObj;

	// Use this for initialization
	void Start () {
    controller = FindObjectOfType<Level056Controller>();
	}

  void OnTouchDown(Vector2 pos) {
    startPos = transform.position;
  }

  void OnTouchUp() {
    if (isCollised) {
      // A display whose sprite name contains 0 blocks printing, and the sheet returns to startPos.
      if (!controller.number.GetComponent<SpriteRenderer>().sprite.name.Contains("0")) {
        GetComponent<SpriteRenderer>().enabled = false;
        gameObject.GetComponent<BoxCollider2D>().enabled = false;

        if (controller.number.GetComponent<SpriteRenderer>().sprite.name.Contains("2")) {
          controller.number.GetComponent<SpriteRenderer>().sprite = controller.sprNum1;
        }
        else {
          controller.number.GetComponent<SpriteRenderer>().sprite = controller.sprNum0;
        }
        controller.xeroxAudio.Play();
        Invoke("listToInventory", 4.5f);
      }
      else {
        TweenPosition.Begin(gameObject, 0.2f, startPos);
      }
    }
    else {
      TweenPosition.Begin(gameObject, 0.2f, startPos);
    }
  }

  private void listToInventory() {
    // The copy inherits the disabled renderer and collider, so the renderer is switched back on
    // here while the collider stays off.
    clone = GameObject.Instantiate(gameObject);
    clone.GetComponent<SpriteRenderer>().enabled = true;
    TweenPosition.Begin(clone, 0.5f, new Vector3(-1.7f, -1.1f, (clone.transform.position.z)));
    Invoke("hide", 0.5f);
  }

  private void hide() {
    clone.SetActive(false);
  }

  void OnTriggerEnter2D(Collider2D col) {
    if (col.gameObject.name == "Printer") {
      isCollised = true;
    }
  }

  void OnTriggerExit2D(Collider2D other) {
    if (other.gameObject.name == "Printer") {
      isCollised = false;
    }
  }

	// Update is called once per frame
	void Update () {
	
	}
}
