/*
 * Ends the level once every light collider reports isOpened. It then opens the exit, plays this
 * object's audio, sets isLevelComplete and tweens the curtain narrower and to the left.
 */
using UnityEngine;

public class Level055Controller : MonoBehaviour {

  public Level055LightColider[] arrCollider;
  public bool isLevelComplete;
  public GameObject curtain;

	// Use this for initialization
	void Start () {
    isLevelComplete =false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

  public void checkFinish() {
    // Any unopened collider aborts the check; an empty array passes straight to completion.
    for (int i=0; i < arrCollider.Length; i++) {
      if (!arrCollider[i].isOpened) {
        return;
      }
    }
    FindObjectOfType<Exit>().openDelayed_05();
    gameObject.GetComponent<AudioSource>().Play();
    isLevelComplete = true;

    TweenScale.Begin(curtain,0.5f, new Vector3(0.6f,1,1));
    TweenPosition.Begin(curtain, 0.5f, new Vector3(-0.36f , curtain.transform.position.y, curtain.transform.position.z));
  }
}
