/*
 * Slides a clicked painting aside over 0.3 seconds with a swipe sound. "Picture02" and "Picture03"
 * go to x 3 and any other object goes to x -3, keeping y and z.
 */
using UnityEngine;

public class Level011Controller : MonoBehaviour
{
	public AudioSource swipeAudio;
	private void Start () 
	{

	}

	public void clickToPaint (GameObject go)
	{
		if (go.name == "Picture02" || go.name == "Picture03") {
			TweenPosition.Begin (go, 0.3f, new Vector3 (3f, go.transform.position.y, go.transform.position.z));
		} else {
			TweenPosition.Begin (go, 0.3f, new Vector3 (-3f, go.transform.position.y, go.transform.position.z));
		}
		swipeAudio.Play ();
	}

	private void Update () 
	{

	}
}
