/*
 * A light target that is lit while the object named slider_colider overlaps it. On entry it fades
 * in, sets isOpened and asks the controller to check for completion. On exit it fades out and
 * clears isOpened unless the level is already complete, so after completion the lights stay lit.
 */
using UnityEngine;

public class Level055LightColider : MonoBehaviour {

  public bool isOpened;
  private Level055Controller controller;

  private AudioSource clickAudio;

	// Use this for initialization
	void Start () {
    // Duration 0 makes the light fully transparent at once.
    TweenColor.Begin(gameObject, 0, new Color(1, 1, 1, 0));
    this.isOpened = false;
    controller = FindObjectOfType<Level055Controller>();
    clickAudio = gameObject.GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

  void OnTriggerEnter2D(Collider2D col) {
    if (col.gameObject.name == "slider_colider") {
      TweenColor.Begin(gameObject, 0.1f, new Color(1, 1, 1, 1));
      isOpened = true;
      controller.checkFinish();
      clickAudio.Play();
    }
  }

  void OnTriggerExit2D(Collider2D other) {
    if (other.gameObject.name == "slider_colider" && !controller.isLevelComplete) {
      TweenColor.Begin(gameObject, 0.5f, new Color(1, 1, 1, 0));
      isOpened = false;
    }
  }


}
