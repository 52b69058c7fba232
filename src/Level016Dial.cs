/*
 * Rotates the dial by touch. OnTouchDown stores the touch offset from the dial's screen position
 * and the current rotation. OnTouchDrag rotates the dial by the angle from that start offset to
 * the current offset, applied on top of the start rotation. OnTouchUp asks Level016Controller to
 * check the code. The screen position is read once in Awake, so the pivot stays where the dial was
 * at that moment.
 */
using UnityEngine;

public class Level016Dial : MonoBehaviour {
	
	public float hoursAngleRange;
	public float minutesAngleRange;
	private Quaternion requiredHoursAngle;
	private Quaternion requiredMinutesAngle;
	
	Vector2 itemPos;
	Vector2 dragStart;
	Vector2 drag;
	Quaternion startRotation;
	
	private Level016Controller controller;
	
	// Use this for initialization
	void Start () {
	
	}
	
	void Awake()
	{
		itemPos = Camera.main.WorldToScreenPoint(transform.position);
		
		requiredMinutesAngle = transform.localRotation;
		controller = FindObjectOfType<Level016Controller>();
	}

	void OnTouchDown(Vector2 pos)
    {
        dragStart = pos - itemPos;
        startRotation = transform.localRotation;
		
    }
	
    void OnTouchDrag(Vector2 pos)
	{
		if(!gameObject.GetComponent<AudioSource>().isPlaying) gameObject.GetComponent<AudioSource>().Play();
		drag = pos - itemPos;
		
		Quaternion rotation = Quaternion.FromToRotation(dragStart, drag);
		
		rotation *= startRotation;
		
	    Quaternion deltaRotation = Quaternion.Inverse(transform.localRotation) * rotation;
	
	    transform.localRotation = rotation;
	    
		Vector3 currentRot = deltaRotation.eulerAngles;
		
		if(currentRot.z > 300 ){
			currentRot.z = -360 + currentRot.z;
		} 
		
		currentRot.z /= 12;
	}
	
    void OnTouchUp()
    {
		controller.checkFinish();
    }
	
	
	// Update is called once per frame
	void Update () {
	
	}
}
