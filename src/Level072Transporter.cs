using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drag handle that always jumps back to its Start position on release.
/// </summary>
public class Level072Transporter : MonoBehaviour {

	public GameObject blackLine;
	public Text angleText;

	Vector3 startPos;
	// Use this for initialization
	void Start () {
		startPos = transform.position;
	}

	void OnTouchDown(Vector2 pos)
	{
		// Zero-length tween at the current spot cancels any running tween before dragging.
		TweenPosition.Begin (gameObject, 0f, transform.position);
	}

	void OnTouchUp()
	{
		TweenPosition.Begin (gameObject, 0f, startPos);
	}

	// Update is called once per frame
	void Update () {
		
	}
}
