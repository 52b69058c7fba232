/*
 * Drags a slider vertically with its x pinned to its starting x, and mirrors the vertical motion
 * onto a paired slider. Touch down stores the world-space offset between the object and the touch
 * point. Each drag moves the object under the finger, clamps y to the drag area when one is set,
 * and passes a scaled screen-space y change to the partner through dragObjVithDelta. Dragging
 * stops once the controller reports the level complete.
 */
using UnityEngine;


public class Level055Slider : MonoBehaviour {

	public bool isTouch = true;

	public GameObject secondObj;

	private Level055Slider secondObjSlider;
	public bool lockX;
	public bool lockY;

  public Vector2 dragAreaFrom;
  public Vector2 dragAreaTo;
  public float deltaDragSecondPos = 1f;


  private Vector2 objectStartPos;
  private bool isLimited;

	private Vector3 touchDragStartPos;
	private Vector3 dragStartPos;

	public float startPosX;

	private float oldPosY;
	private float deltaY;

  private Level055Controller controller;

	/// <summary>
	/// Runs in Awake, so objectStartPos and startPosX hold the scene layout before any touch;
	/// secondObj must carry a Level055Slider.
	/// </summary>
	private void Awake () {

		objectStartPos = transform.position;
    secondObjSlider = secondObj.GetComponent<Level055Slider> ();

		startPosX = gameObject.transform.position.x;
    controller = FindObjectOfType<Level055Controller>();
	}

	private void OnTouchDown (Vector2 pos) {
		if (!isTouch) {
			return;
		}

		dragStartPos = gameObject.transform.position;
		// This offset keeps the object from jumping so that its centre sits under the finger.
		touchDragStartPos = dragStartPos - Camera.main.ScreenToWorldPoint (pos);
		isLimited = isLimit ();
    oldPosY = pos.y;
    deltaY = 0;
  }

  private void OnTouchDrag(Vector2 pos) {
    if (!isTouch) {
      return;
    }
    dragObj(pos);
    // deltaY is updated after dragObj, so each drag passes on the previous event's screen delta;
    // the first drag after touch down passes 0.
    deltaY = pos.y - oldPosY;
    oldPosY = pos.y;
  }

	public void dragObj (Vector2 pos) {
    if (controller.isLevelComplete) {
      return;
    }
    if (GetComponent<Collider2D>().enabled) {
      Vector3 next = Camera.main.ScreenToWorldPoint(pos) + touchDragStartPos;

      // The clamp range is objectStartPos.y plus dragAreaFrom.y up to objectStartPos.y plus
      // dragAreaTo.y; for example, start 1, from -2 and to 0.5 give [-1, 1.5].
      if (isLimited ) {
        if (lockY == false) {
          next.y = Mathf.Clamp(next.y, objectStartPos.y + dragAreaFrom.y, objectStartPos.y + dragAreaTo.y);
        }
      }
      next.x = startPosX;


      if (transform.position.y != next.y) {
        // Screen pixels divided by 100 and then multiplied by deltaDragSecondPos; a 50-pixel drag
        // with a factor of 1 moves the partner 0.5 units.
        secondObjSlider.dragObjVithDelta(deltaY / 100 * deltaDragSecondPos);
      }

      transform.position = next;
    }
  }

  public void dragObjVithDelta(float deltaY) {
    // The partner is always clamped to its own drag area; if both bounds are zero, the partner
    // stays pinned at its start y.
    gameObject.transform.position = new Vector3(gameObject.transform.position.x, Mathf.Clamp(gameObject.transform.position.y + deltaY, objectStartPos.y + dragAreaFrom.y, objectStartPos.y + dragAreaTo.y), gameObject.transform.position.z);
  }

	private void OnTouchUp () {
		if (!isTouch) {
			return;
		}
	}

	private bool isLimit () {
		// A drag area counts as set when either bound is non-zero.
		return (dragAreaFrom != Vector2.zero || dragAreaTo != Vector2.zero);
	}
}
