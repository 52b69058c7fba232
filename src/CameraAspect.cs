/*
 * On start, sets every enabled camera to a fixed 0.6 width-to-height aspect ratio.
 */
using UnityEngine;

public class CameraAspect : MonoBehaviour {
	
	void Start () {
		for (int i = 0; i < Camera.allCamerasCount; i++) 
		{
			Camera.allCameras [i].aspect = 0.6f;
		}
	}
}
