/*
 * Each frame, an Escape press asks ScenesManager to load MainMenu; exceptions are caught and
 * logged.
 */
using UnityEngine;

public class ButtonBackGoMenu : MonoBehaviour {
	
	void Start () {
	}
	
	void Update () {
		try{
			if (Input.GetKeyDown(KeyCode.Escape))
			{
				ScenesManager.Instance.changeScene("MainMenu");
			}
		}catch (System.Exception){
			Debug.Log ("ButtonBackGoMenu.class Error");
		}
	}
}
