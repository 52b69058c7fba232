/*
 * Moves a ball one grid step per swipe and can push another ball. Each move method sets a
 * direction flag, shifts the box collider one step that way as a probe, shows centerCollider and
 * hides the controller's swipe collider. 0.15 s later, move removes the probe and either cancels
 * if isCollised was set, or tweens the ball and passes its flags to partner, which moves with no
 * collision check. A ball that meets the mover's centerCollider sets itself as the mover's
 * partner. After the step, touching red_cell shrinks the ball and opens the settings menu;
 * otherwise the controller checks for completion.
 */
using UnityEngine;

public class Level059Ball : MonoBehaviour {

  public bool isSwipeLeft;
  public bool isSwipeRight;
  public bool isSwipeTop;
  public bool isSwipeBottom;
  public bool isCollised;
  public bool isCollisedWithRed;
  public bool isTruePos;
  public bool isCollisedWithBorder;
  public GameObject partner;

  private Level059Controller controller;

	// Use this for initialization
  void Start () {
    controller = FindObjectOfType<Level059Controller>();
	}

  public void moveLeft() {
    isSwipeLeft = true;
    gameObject.GetComponent<BoxCollider2D>().offset = new Vector2(-controller.moveColliderDistance, 0);
    gameObject.transform.Find("centerCollider").gameObject.SetActive(true);

    // The delay lets trigger callbacks from the shifted collider arrive before move reads
    // isCollised.
    Invoke("move", 0.15f);
    // Swipes stay blocked until enableSwipeCollider runs: 0.31 s after a move, or at once after a
    // blocked one.
    controller.swipeCollider.SetActive(false);
  }

  public void moveRight() {
    isSwipeRight = true;
    gameObject.GetComponent<BoxCollider2D>().offset = new Vector2(controller.moveColliderDistance, 0);
    gameObject.transform.Find("centerCollider").gameObject.SetActive(true);

    Invoke("move", 0.15f);
    controller.swipeCollider.SetActive(false);
  }

  public void moveTop() {
    isSwipeTop = true;
    gameObject.GetComponent<BoxCollider2D>().offset = new Vector2(0, controller.moveColliderDistance);
    gameObject.transform.Find("centerCollider").gameObject.SetActive(true);

    Invoke("move", 0.15f);
    controller.swipeCollider.SetActive(false);
  }

  public void moveBottom() {
    isSwipeBottom = true;
    gameObject.GetComponent<BoxCollider2D>().offset = new Vector2(0, -controller.moveColliderDistance);
    gameObject.transform.Find("centerCollider").gameObject.SetActive(true);

    Invoke("move", 0.15f);
    controller.swipeCollider.SetActive(false);
  }


  public void move() {
    gameObject.GetComponent<BoxCollider2D>().offset = new Vector2(0, 0);
    gameObject.transform.Find("centerCollider").gameObject.SetActive(false);

    // A blocked probe cancels the whole step: flags reset, swipes come back immediately and
    // partner is not moved.
    if (isCollised) {

      isCollisedWithBorder = false;


      isSwipeLeft = false;
      isSwipeRight = false;
      isSwipeTop = false;
      isSwipeBottom = false;
      isCollised = false;
      enableSwipeCollider();
      return;
    }


    if (isSwipeLeft) {
      TweenPosition.Begin(gameObject, 0.3f, new Vector3(transform.localPosition.x - controller.moveDistance, transform.localPosition.y, transform.localPosition.z));
    } else if (isSwipeRight) {
      TweenPosition.Begin(gameObject, 0.3f, new Vector3(transform.localPosition.x + controller.moveDistance, transform.localPosition.y, transform.localPosition.z));
    } else if (isSwipeTop) {
      TweenPosition.Begin(gameObject, 0.3f, new Vector3(transform.localPosition.x, transform.localPosition.y + controller.moveDistance, transform.localPosition.z));
    } else if (isSwipeBottom) {
      TweenPosition.Begin(gameObject, 0.3f, new Vector3(transform.localPosition.x, transform.localPosition.y - controller.moveDistance, transform.localPosition.z));
    }

    // Called before the flags are cleared below, so partner receives this swipe's direction.
    idiNeSmotryaNeNaChto();

    controller.swipeAudio.Play();
    // Completion is checked at 0.4 s, after the 0.3 s tween has finished; swipes come back
    // slightly earlier, at 0.31 s.
    Invoke("checkFinish", 0.4f);
    Invoke("enableSwipeCollider", 0.31f);

    isSwipeLeft = false;
    isSwipeRight = false;
    isCollised = false;
    isSwipeTop = false;
    isCollisedWithBorder = false;
    isSwipeBottom = false;
  }

  /// <summary>
  /// Partner's version of move. It skips the isCollised check and the centerCollider reset, and
  /// calls idiNeSmotryaNeNaChto itself, so any partner of its own moves in the same direction.
  /// </summary>
  private void moveWithoutElse() {
    gameObject.GetComponent<BoxCollider2D>().offset = new Vector2(0, 0);

    if (isSwipeLeft) {
      TweenPosition.Begin(gameObject, 0.3f, new Vector3 (transform.localPosition.x - controller.moveDistance, transform.localPosition.y, transform.localPosition.z));
    } else if (isSwipeRight) {
      TweenPosition.Begin(gameObject, 0.3f, new Vector3(transform.localPosition.x + controller.moveDistance, transform.localPosition.y, transform.localPosition.z));
    } else if (isSwipeTop) {
      TweenPosition.Begin(gameObject, 0.3f, new Vector3(transform.localPosition.x, transform.localPosition.y + controller.moveDistance, transform.localPosition.z));
    } else if (isSwipeBottom) {
      TweenPosition.Begin(gameObject, 0.3f, new Vector3(transform.localPosition.x, transform.localPosition.y - controller.moveDistance, transform.localPosition.z));
    }

    idiNeSmotryaNeNaChto();

    controller.swipeAudio.Play();
    Invoke("checkFinish", 0.4f);
    Invoke("enableSwipeCollider", 0.31f);

    isSwipeLeft = false;
    isSwipeRight = false;
    isCollised = false;
    isSwipeTop = false;
    isCollisedWithBorder = false;
    isSwipeBottom = false;
  }

  /// <summary>
  /// Without a partner this does nothing; partner is not cleared afterwards, so it stays set for
  /// later swipes.
  /// </summary>
  public void idiNeSmotryaNeNaChto() {
    if (partner != null) {
      partner.GetComponent<Level059Ball>().isSwipeBottom = isSwipeBottom;
      partner.GetComponent<Level059Ball>().isSwipeTop = isSwipeTop;
      partner.GetComponent<Level059Ball>().isSwipeLeft = isSwipeLeft;
      partner.GetComponent<Level059Ball>().isSwipeRight = isSwipeRight;
      partner.GetComponent<Level059Ball>().moveWithoutElse();
    }
  }

  private void enableSwipeCollider() {
    controller.swipeCollider.SetActive(true);
  }

  private void checkFinish() {
    // Landing on red_cell ends the round: the ball scales to zero and the settings menu opens 0.3
    // s later.
    if (isCollisedWithRed) {
      TweenScale.Begin(gameObject, 0.3f, Vector3.zero);
      controller.playDropAudio();
      Invoke("showMenu", 0.3f);
    }
    else {
      controller.checkFinish();
    }
  }

  void OnTriggerEnter2D(Collider2D col) {
    if (col.gameObject.name.Contains("blueSquare")) {
      // A blueSquare hit by the shifted probe makes move cancel the step.
      isCollisedWithBorder = true;
      isCollised = true;
    }

    if (col.gameObject.name.Contains("lunka")) {
      isTruePos = true;
    }
    if (col.gameObject.name.Contains("red_cell")) {
      isCollisedWithRed = true;
    }
    // The parent check ignores this ball's own centerCollider.
    if (col.gameObject.name.Contains("centerCollider") && col.gameObject.transform.parent.gameObject != gameObject) {
      col.gameObject.transform.parent.gameObject.GetComponent<Level059Ball>().partner = gameObject;
      isCollised = true;
    }
  }

  private void showMenu() {
    FindObjectOfType<Settings>().OnClick();
  }

  void OnTriggerExit2D(Collider2D col) {
    // Exit clears only the border and lunka flags; isCollised and isCollisedWithRed are not
    // cleared here.
    if (col.gameObject.name.Contains("blueSquare")) {
      isCollisedWithBorder = false;
    }
    if (col.gameObject.name.Contains("lunka")) {
      isTruePos = false;
    }
  }
  // Update is called once per frame
  void Update () {
	
	}
}
