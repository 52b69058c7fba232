/*
 * A sliding image tile. A touch is forwarded to the controller. startSearch records the tile's
 * local position and launches its probe child, and moveGameobject swaps the tile with the slot the
 * probe found by tweening both. A trigger contact with an object whose name contains this tile's
 * name marks the tile in place and asks the controller to check for completion.
 */
using UnityEngine;

public class Level057Image : MonoBehaviour {

  public GameObject miniCollider;
  private Vector3 startPos;
  private Level057Controller controller;
  public bool isTruePos;

	// Use this for initialization
  void Start () {
    // The probe must be a child named collider; this overwrites any value assigned in the
    // Inspector.
    miniCollider = gameObject.transform.Find("collider").gameObject;
    controller = FindObjectOfType<Level057Controller>();
	}

  void OnTouchDown(Vector2 pos) {
    controller.clickToImage(gameObject);
  }

  public void startSearch() {
    // startPos is recorded here so moveGameobject can send the empty slot to where the tile was.
    startPos = transform.localPosition;
    miniCollider.SetActive(true);
    miniCollider.GetComponent<Level057Collider>().direction = 0;
    miniCollider.GetComponent<Level057Collider>().getEmptySquare();
  }

  public void moveGameobject() {
    // The tile takes the empty slot's x and y, and the slot takes startPos; each keeps its own z.
    Vector3 emptyPos = miniCollider.GetComponent<Level057Collider>().empty.transform.localPosition;
    TweenPosition.Begin(gameObject, 0.3f, new Vector3(emptyPos.x, emptyPos.y, transform.localPosition.z));
    TweenPosition.Begin(miniCollider.GetComponent<Level057Collider>().empty, 0.3f, new Vector3(startPos.x, startPos.y, miniCollider.GetComponent<Level057Collider>().empty.transform.localPosition.z));
  }

  private void enableCollider() {
    gameObject.GetComponent<BoxCollider2D>().enabled = true;
  }
  private void disableCollider() {
    Invoke("enableCollider", 0.05f);
    gameObject.GetComponent<BoxCollider2D>().enabled = false;
  }

  void OnTriggerEnter2D(Collider2D col) {
    // Any other trigger contact clears isTruePos.
    if (col.gameObject.name.Contains(gameObject.name)) {
      isTruePos = true;
      controller.checkFinish();
    } else {
      isTruePos = false;
    }
  }

  void OnTriggerExit2D(Collider2D other) {
    if (other.gameObject.name == "name_obj") {
    }
  }

	// Update is called once per frame
	void Update () {
	
	}
}
