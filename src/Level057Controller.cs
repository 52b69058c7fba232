/*
 * Runs a sliding-image puzzle in which touching an image shifts it into an empty slot in its row.
 * clickToImage raises the big blocker, gathers into lineObj every image whose y is within 0.1 of
 * the touched one, and starts each one's probe search. 0.2 s later moveObjects moves the images
 * whose probes found an empty slot. Images call checkFinish; once every image reports isTruePos,
 * the finish images rise, the minigame slides away and the exit opens.
 */
using UnityEngine;
using System.Collections;

public class Level057Controller : MonoBehaviour {

  public GameObject[] arrImages;
  public ArrayList lineObj = new ArrayList();
  private float moveDistance = 0.96f;
  public GameObject bigCollider;
  public GameObject finishImage1;
  public GameObject finishImage2;
  public AudioSource magicAudio;
  public AudioSource clickAudio;

	// Use this for initialization
	void Start () {
    // Limits input to a single touch.
    Input.multiTouchEnabled = false;
	}

  public void clickToImage(GameObject clickObj) {
    clickAudio.Play();
    enableBigCollider();


    // lineObj is reused on every click, so it must be emptied first.
    lineObj.Clear();
    for (int i=0; i < arrImages.Length; i++) {
      if (Mathf.Abs(arrImages[i].transform.position.y - clickObj.transform.position.y) < 0.1f) {
        lineObj.Add(arrImages[i]);
      }
    }

    // Clearing empty first stops a slot found on an earlier click from being reused.
    for (int i = 0; i < lineObj.Count; i++) {
      (lineObj[i] as GameObject).GetComponent<Level057Image>().miniCollider.GetComponent<Level057Collider>().empty = null;
      (lineObj[i] as GameObject).GetComponent<Level057Image>().startSearch();
    }

    // The delay lets the probes' trigger callbacks run before isCollised is read.
    Invoke("moveObjects", 0.2f);

  }

  private void moveObjects() {
    int indx = 0;
    for (int i = 0; i < lineObj.Count; i++) {
      // isCollised is reset after each move so the next click starts clean.
      if ((lineObj[i] as GameObject).GetComponent<Level057Image>().miniCollider.GetComponent<Level057Collider>().isCollised) {
        (lineObj[i] as GameObject).GetComponent<Level057Image>().moveGameobject();
        (lineObj[i] as GameObject).GetComponent<Level057Image>().miniCollider.GetComponent<Level057Collider>().isCollised = false;
        indx++;
      }
    }
    // With nothing moved, only the blocker drops. After a move, the image colliders stay off until
    // disableBigCollider turns them back on at 0.35 s, just after the 0.3 s tweens end.
    if (indx == 0) {
      bigCollider.SetActive(false);
    }
    else {
      Invoke("disableBigCollider", 0.35f);
      disableBoxCollider();
    }
  }

  public void checkFinish() {
    int indx = 0;
    for (int i=0; i < arrImages.Length; i++) {
      if (arrImages[i].GetComponent<Level057Image>().isTruePos) {
        indx ++;
      }
    }
    // Every image must be in place; for example, 8 of 9 does nothing. An empty array also passes.
    if (indx == arrImages.Length) {
      magicAudio.Play();
      Invoke("showFinishImages", 0.5f);
    }
  }

  private void showFinishImages() {
    TweenPosition.Begin(finishImage1, 0.3f, new Vector3(finishImage1.transform.localPosition.x, finishImage1.transform.localPosition.y + moveDistance, finishImage1.transform.localPosition.z));
    TweenPosition.Begin(finishImage2, 0.3f, new Vector3(finishImage2.transform.localPosition.x, finishImage2.transform.localPosition.y + moveDistance, finishImage2.transform.localPosition.z));

    // The minigame starts leaving 2.3 s after the finish images rise; openDoor follows 1 s later.
    Invoke("hideMinigame", 2.3f);
  }

  private void enableBoxCollider() {
    for (int i = 0; i < arrImages.Length; i++) {
      arrImages[i].GetComponent<BoxCollider2D>().enabled = true;
    }
  }

  private void disableBoxCollider() {
    for (int i = 0; i < arrImages.Length; i++) {
      arrImages[i].GetComponent<BoxCollider2D>().enabled = false;
    }
  }


  private void enableBigCollider() {
    bigCollider.SetActive(true);
  }
  private void disableBigCollider() {
    bigCollider.SetActive(false);
    enableBoxCollider();

  }

  private void hideMinigame() {
    TweenPosition.Begin(this.gameObject, 1f, new Vector3(6, 0, 0));
    Invoke("openDoor", 1f); 
  }

  public void openDoor() {
    GetComponent<AudioSource>().Play();
    GameObject.Find("Exit").GetComponent<Exit>().openDelayed_1();
  }

	// Update is called once per frame
	void Update () {
	
	}
}
