/*
 * Swaps a touched square with the empty square next to it. A touch opens a 0.2 s window: the big
 * blocker and the empty square's collider are switched on, and isTouchDown is set. If the empty
 * square's trigger meets this square within 0.777 world units during that window, the two tween
 * into each other's places and the controller checks for completion. If no such contact comes,
 * disableEmptyCollider closes the window.
 */
using UnityEngine;

public class Level054Square : MonoBehaviour {

  public bool isTouchDown;
  private Level054Controller controller;
  private Vector3 startPos;
  private int direction;

	// Use this for initialization
	void Start () {
    controller = GameObject.FindObjectOfType<Level054Controller>();
	}


  void OnTouchDown(Vector2 pos) {
    controller.bigCollider.SetActive(true);
    startPos = transform.localPosition;
    isTouchDown = true;
    direction = 0;
    controller.emptySquare.GetComponent<BoxCollider2D>().enabled = true;
    // If no swap happens within 0.2 s, disableEmptyCollider clears isTouchDown and switches the
    // blocker and empty collider off again.
    Invoke("disableEmptyCollider", 0.2f);
  }

  void OnTouchUp() {

  }

  void OnTriggerEnter2D(Collider2D col) {
    if (col.gameObject.name.Contains("empty") && isTouchDown && Vector2.Distance(col.gameObject.transform.position, gameObject.transform.position) < 0.777f) {
      isTouchDown = false;
      // Cancels the pending disableEmptyCollider so it cannot run after the swap and undo the
      // state that setStartPos restores.
      CancelInvoke();
      controller.swipeAudio.Play();
      TweenPosition.Begin(gameObject, 0.2f,  new Vector3(col.gameObject.transform.localPosition.x, col.gameObject.transform.localPosition.y, transform.localPosition.z));
      TweenPosition.Begin(col.gameObject, 0.2f, startPos);
      gameObject.GetComponent<BoxCollider2D>().enabled = false;
      controller.emptySquare.GetComponent<BoxCollider2D>().enabled = false;
      // Scheduled just after the 0.2 s tweens end, so startPos records the square's new slot and
      // its collider comes back only once it has arrived.
      Invoke("setStartPos", 0.22f);
      Invoke("checkFinish", 0.23f);
    }
  }

  void disableEmptyCollider() {
    controller.emptySquare.GetComponent<BoxCollider2D>().enabled = false;
    isTouchDown = false;

    controller.bigCollider.SetActive(false);

  }

  void checkFinish() {
    controller.checkFinish();
  }

  void setStartPos() {
    startPos = transform.localPosition;
    gameObject.GetComponent<BoxCollider2D>().enabled = true;
    controller.bigCollider.SetActive(false);
  }

  void OnTriggerExit2D(Collider2D col) {
  }

  void Update() {

  }



}
