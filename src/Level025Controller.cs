/*
 * Runs a three-ring rotation puzzle in which each tap turns a ring by 45 degrees. After every cell
 * move, the board counts as solved once every slot of each ring holds a cell whose name contains
 * that ring's color. Ring colliders are off while a turn animates so that taps cannot stack, and
 * turns that reach a full circle are snapped back to 0 afterwards. Solving plays a sound, drops
 * the minigame out of view and opens the exit. scaleMinigame is the entry step that swaps the
 * closed desk for the minigame.
 */
using UnityEngine;

public class Level025Controller : MonoBehaviour {


    public GameObject CircleTop;
    public GameObject CircleCenter;
    public GameObject CircleBottom;
    public GameObject finishCollider;
    public GameObject minigame;
    public GameObject desk2;

    public GameObject[] arrTopCircleCollider;
    public GameObject[] arrCenterCircleCollider;
    public GameObject[] arrBottomCircleCollider;

    public AudioSource magicAudio;
    public AudioSource clickAudio;
    public AudioSource clickAudioLoop;


    // Use this for initialization
    void Start () {
        Input.multiTouchEnabled = false;
    }

    public void scaleMinigame() {
        clickAudio.Play();

        TweenScale.Begin(desk2, 0.3f, new Vector3(1,1,1));
        TweenPosition.Begin(desk2, 0.3f, new Vector3(0,1,desk2.transform.position.z));
        // showDesk runs at 0.27 seconds, just before the 0.3 second tweens end.
        Invoke("showDesk", 0.27f);
    }

    void showDesk() {
        desk2.SetActive(false);
        minigame.SetActive(true);
    }

    public void clickToCircle(GameObject circle) {
        clickAudioLoop.Play();
     
        if (circle.name == CircleTop.name) {
            // Targets 359.9 instead of 360 so the target angle is not 0. For example, a ring at
            // 315 gets the target 359.9, and a ring at 90 gets 135.
            if (Mathf.RoundToInt(CircleTop.transform.rotation.eulerAngles.z + 45) == 360)
            {
                TweenRotation.Begin(CircleTop, 0.6f, Quaternion.Euler(new Vector3(0, 0, 359.9f)));
            }
            else {
                TweenRotation.Begin(CircleTop, 0.6f, Quaternion.Euler(new Vector3(0, 0, CircleTop.transform.rotation.eulerAngles.z + 45)));
            }
               

        } else if (circle.name == CircleCenter.name) {
            if (Mathf.RoundToInt(CircleCenter.transform.rotation.eulerAngles.z + 45) == 360)
            {
                TweenRotation.Begin(CircleCenter, 0.6f, Quaternion.Euler(new Vector3(0, 0, 359.9f)));
            }
            else {
                TweenRotation.Begin(CircleCenter, 0.6f, Quaternion.Euler(new Vector3(0, 0, CircleCenter.transform.rotation.eulerAngles.z + 45)));
            }
              
        } else if (circle.name == CircleBottom.name) {
            if (Mathf.RoundToInt(CircleBottom.transform.rotation.eulerAngles.z + 45) == 360)
            {
                TweenRotation.Begin(CircleBottom, 0.6f, Quaternion.Euler(new Vector3(0, 0, 359.9f)));
            }
            else {
                TweenRotation.Begin(CircleBottom, 0.6f, Quaternion.Euler(new Vector3(0, 0, CircleBottom.transform.rotation.eulerAngles.z + 45)));
            }

               
        }

        // The ring colliders go off now and come back on at 0.7 seconds, after the 0.6 second
        // turn; the loop sound stops at 0.6 seconds.
        Invoke("enableCircleColliders", 0.7f);
        Invoke("stopClickAudio", 0.6f);

        disableCircleColliders();
        
    }

    void stopClickAudio() {
        clickAudioLoop.Stop();
    }

    

    void enableCircleColliders() {
        clickAudioLoop.Stop();
        // The 359.9 target set by clickToCircle rounds to 360.
        if (Mathf.RoundToInt(CircleTop.transform.rotation.eulerAngles.z) == 360) {
            // A zero-length tween sets the rotation at once.
            TweenRotation.Begin(CircleTop, 0, Quaternion.Euler(new Vector3(0, 0, 0)));
        }
        if(Mathf.RoundToInt(CircleBottom.transform.rotation.eulerAngles.z) == 360)
        {
            TweenRotation.Begin(CircleBottom, 0, Quaternion.Euler(new Vector3(0, 0, 0)));
        }
        if (Mathf.RoundToInt(CircleCenter.transform.rotation.eulerAngles.z) == 360) {
            TweenRotation.Begin(CircleCenter, 0, Quaternion.Euler(new Vector3(0, 0, 0)));
        }

        CircleTop.GetComponent<CircleCollider2D>().enabled = true;
        CircleCenter.GetComponent<CircleCollider2D>().enabled = true;
        CircleBottom.GetComponent<CircleCollider2D>().enabled = true;

    }

    void disableCircleColliders() {
        CircleTop.GetComponent<CircleCollider2D>().enabled = false;
        CircleCenter.GetComponent<CircleCollider2D>().enabled = false;
        CircleBottom.GetComponent<CircleCollider2D>().enabled = false;
    }

    public void checkFinish() {
        // && stops at the first ring that fails.
        if (checkCircleColliders(arrTopCircleCollider) && checkCircleColliders(arrCenterCircleCollider) && checkCircleColliders(arrBottomCircleCollider))
        {
            finishCollider.SetActive(true);
            magicAudio.Play();
            // hideMinigame slides the minigame down for 1 second and then runs openDoor.
            Invoke("hideMinigame", 1f);
        }
    }

    void hideMinigame() {
        TweenPosition.Begin(minigame, 1f, new Vector3(minigame.transform.position.x, -5f, minigame.transform.position.z));
        Invoke("openDoor", 1f);
    }

    bool checkCircleColliders(GameObject[] array) {

        string color = string.Empty;
        // The ring color is picked by comparing the array reference, not its contents, so only the
        // three field arrays get a color.
        if (array == arrTopCircleCollider) {
            color = "yellow";
            
        }else if (array == arrCenterCircleCollider)
        {
            color = "blue";
        }else if (array == arrBottomCircleCollider)
        {
            color = "green";
        }
        for (int i = 0; i < array.Length; i++) {
            // Every slot needs an occupant whose name contains the color, and a single miss fails
            // the ring.
            if(!array[i].GetComponent<Level025Collider>().collisedObj.name.Contains(color))
                return false;
        }

        return true;
    }

    public void openDoor()
    {
        GetComponent<AudioSource>().Play();
        // Looks up the object named Exit in the scene on each call.
        GameObject.Find("Exit").GetComponent<Exit>().openDelayed_1();
    }

    // Update is called once per frame
    void Update () {
		
	}
}
