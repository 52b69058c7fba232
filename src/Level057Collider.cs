/*
 * A probe, child of a Level057Image, that looks for the neighbouring empty slot. getEmptySquare
 * re-centres the probe on its parent and steps moveDistance in the current direction: 0 left, 1
 * right, 2 down, 3 up. If the probe hits an object that is neither empty nor ignored, direction
 * goes up by one and the next side is tried; past 3 the probe deactivates. Touching an object
 * whose name contains empty stores it in empty, sets isCollised and deactivates the probe.
 */
using UnityEngine;

public class Level057Collider : MonoBehaviour {

  public int direction;
  public bool isCollised;
  public GameObject empty;
  private Level057Controller controller;

  private float moveDistance = 0.96f;

	// Use this for initialization
  void Start () {
    controller = FindObjectOfType<Level057Controller>();

	}

  public void getEmptySquare() {
    // Resetting to the parent's centre first makes each try a single step from the image rather
    // than a cumulative one.
    transform.localPosition = Vector3.zero;
    if (direction == 0) {
      transform.position = new Vector3(gameObject.transform.position.x - moveDistance, gameObject.transform.position.y, gameObject.transform.position.z);
    }
    else if (direction == 1) {
      transform.position = new Vector3(gameObject.transform.position.x + moveDistance, gameObject.transform.position.y, gameObject.transform.position.z);
    }
    else if (direction == 2) {
      transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y - moveDistance, gameObject.transform.position.z);
    }
    else if (direction == 3) {
      transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y + moveDistance, gameObject.transform.position.z);
    }
    // After all four sides have failed, the probe switches itself off, leaving isCollised false,
    // so the image does not move.
    if (direction > 3) {
      gameObject.SetActive(false);
    }
  }

  void OnTriggerEnter2D(Collider2D col) {
    if (col.gameObject.name.Contains("empty")) {
      transform.position = Vector3.zero;
      gameObject.SetActive(false);
      empty = col.gameObject;
      isCollised = true;
    }
    else if (!col.gameObject.name.Contains("colz") && !col.gameObject.name.Contains("collider") && !col.gameObject.name.Contains("bigKol") && col.gameObject.name != transform.parent.name) {
      direction++;
      getEmptySquare();
    }
  }

	// Update is called once per frame
  void Update () {
	}
}
