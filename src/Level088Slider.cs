/*
 * Turns vertical drags into changes to the red sinusoid held by the controller. On touch down it
 * stores the offset between the object and the touch point, so the object keeps its distance from
 * the finger. Each drag clamps y to a window around the start position, applies the change to the
 * sinusoid according to this object's name, and pins x to its start. Drags are handled only while
 * isTouch is set and a drag area is configured.
 */
using UnityEngine;

public class Level088Slider : MonoBehaviour
{
	public bool lockX;
	public bool lockY;
	public Vector2 dragAreaFrom;
	public Vector2 dragAreaTo;

	Vector2 objectStartPos;
	bool isLimited;

	Vector3 touchDragStartPos;
	Vector3 dragStartPos;
	Vector3 startPos;
    public float startPosX;
	float oldPosY;
    float deltaY;

    Level088Controller controller;

    public bool isTouch = true;
    public float deltaDragSecondPos = 1.0f;

    void Awake ()
    {
        objectStartPos = transform.position;
        startPosX = gameObject.transform.position.x;
        startPos = transform.position;
        controller = FindObjectOfType<Level088Controller>();
    }

    void OnTouchDown (Vector2 pos)
    {
        if (!isTouch) return;
        dragStartPos = gameObject.transform.position;
        // This offset is added back during the drag: an object at y 1 touched at y 0.6 stays 0.4
        // above the finger.
        touchDragStartPos = dragStartPos - Camera.main.ScreenToWorldPoint(pos);
        isLimited = isLimit();
    }

    float deltaDragRed;

    void OnTouchDrag (Vector2 pos)
    {
        if (!isTouch) return;
        dragObj (pos);
    }

    public void dragObj (Vector2 pos)
    {
        if (GetComponent<Collider2D> ().enabled)
        {
            Vector3 myPos = Camera.main.ScreenToWorldPoint (pos) + touchDragStartPos;
            if (isLimited)
            {
                if (!lockY)
                {
                    // The window is relative to objectStartPos: with a start y of 2, from.y of -1
                    // and to.y of 1, y may range from 1 to 3.
                    myPos.y = Mathf.Clamp (myPos.y, objectStartPos.y + dragAreaFrom.y, objectStartPos.y + dragAreaTo.y);
                }

                if (gameObject.name == "SliderPosX")
                {
                    // The offset uses transform.position, where the previous drag event left the
                    // slider, not myPos. A slider 0.6 above its start moves the sinusoid +0.2 in
                    // x.
                    deltaDragRed = (transform.position.y - startPos.y)/ 3f;
                    controller.sinusoidaRed.transform.position = new Vector3(controller.redSinusoidaStartPos.x + deltaDragRed, controller.redSinusoidaStartPos.y, controller.redSinusoidaStartPos.z);
                }

                if (gameObject.name == "SliderScaleY")
                {
                    // Height scale is the start scale plus the slider's raw y offset, one unit of
                    // scale per world unit, and z scale is reset to its start value.
                    deltaDragRed = transform.position.y - startPos.y;
                    controller.sinusoidaRed.transform.localScale = new Vector3(controller.sinusoidaRed.transform.localScale.x, controller.redSinusoidaStartScale.y + deltaDragRed, controller.redSinusoidaStartScale.z);
                }

                if (gameObject.name == "SliderScaleX")
                {
                    deltaDragRed = transform.position.y - startPos.y;
                    controller.sinusoidaRed.transform.localScale = new Vector3(controller.redSinusoidaStartScale.x + deltaDragRed, controller.sinusoidaRed.transform.localScale.y, controller.redSinusoidaStartScale.z);
                }
                myPos.x = startPosX;

                transform.position = myPos;
            }
            oldPosY = myPos.y;
        }
    }


    /// <summary>
    /// Moves the slider by deltaY within the same clamped window, without touching the sinusoid.
    /// </summary>
    public void dragObjVithDelta(float deltaY)
    {
        gameObject.transform.position = new Vector3(gameObject.transform.position.x, 
            Mathf.Clamp(gameObject.transform.position.y+deltaY, objectStartPos.y + dragAreaFrom.y, objectStartPos.y + dragAreaTo.y), gameObject.transform.position.z);
    }

    void OnTouchUp ()
    {
        if (!isTouch) return;
    }

    bool isLimit ()
    {
        // When both from and to are the zero vector, no drag area is set, and dragObj then leaves
        // the object where it is.
        return dragAreaFrom != Vector2.zero || dragAreaTo != Vector2.zero;
    }
}
