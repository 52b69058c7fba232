/*
 * Runs a shot-at-the-guitar puzzle. Taps cycle the guitar through four sprites, pressing the stick
 * starts hp moving up and down, and releasing it fires the ball along a path chosen by the current
 * guitar. Only guitar 3 aims at alveolusColl, with a rise that depends on where hp stopped, and a
 * ball ending at or above alveolusColl's height counts as a hit. A hit drops the ball and the key,
 * starts the fan spinning and makes the key pickable; a miss resets the ball and stick for another
 * try.
 */
using UnityEngine;

public class Level027Controller : MonoBehaviour {

   
    public GameObject guitar;
    public GameObject ball;
    public GameObject hockeyStick;
    public GameObject hp;
    public GameObject toolbar;
    public GameObject alveolusColl;
    public GameObject key;
    public GameObject fan;
    public GameObject doorlock;


    public Sprite[] arrSrGuitars;

    /// <summary>
    /// Index into arrSrGuitars that cycles from 0 to 3; ballToGuitar branches on it.
    /// </summary>
    int guitarNumber = 0;

    Vector3 ballStartPos;
    Vector3 hpStartPos;

    public AudioSource swipeAudio;
    public AudioSource clickAudio;
    public AudioSource coinAudio;


    // Use this for initialization
    void Start () {
        ballStartPos = ball.transform.position;
        // hp is stored by local position and the ball by world position, matching how each is
        // reset later.
        hpStartPos = hp.transform.localPosition;
    }

    public void clickToGuitar() {
        guitar.SetActive(false);
        Invoke("showNextGuitar", 0.1f);
        
    }

    void showNextGuitar() {
        guitar.SetActive(true);
        guitarNumber++;
        // Wraps after the fourth sprite, so 3 becomes 4 and then 0; arrSrGuitars needs at least
        // four entries.
        if (guitarNumber == 4)
        {
            guitarNumber = 0;
        }
        guitar.GetComponent<SpriteRenderer>().sprite = arrSrGuitars[guitarNumber];
        swipeAudio.Play();
    }

    public void onStickTouchDown() {
        toolbar.SetActive(true);
       
        movehpTop();
        hockeyStick.transform.rotation = Quaternion.Euler(new Vector3(0, 0, -20));
    }

    void movehpTop()
    {
        TweenPosition.Begin(hp, 0.7f, new Vector3(hp.transform.localPosition.x, 1.15f, hp.transform.localPosition.z));
        // movehpTop and movehpBottom schedule each other every 0.7 seconds, so hp swings between
        // local y 1.15 and -1.15 until CancelInvoke stops it.
        Invoke("movehpBottom", 0.7f);
    }

    void movehpBottom()
    {
        TweenPosition.Begin(hp, 0.7f, new Vector3(hp.transform.localPosition.x, -1.15f, hp.transform.localPosition.z));
        Invoke("movehpTop", 0.7f);
    }

    public void onStickTouchUp() {
        // Both sprites must be shown. A shot also turns the stick's collider off, and only a miss
        // turns it back on.
        if (ball.GetComponent<SpriteRenderer>().enabled && hockeyStick.GetComponent<SpriteRenderer>().enabled)
        {
            TweenPosition.Begin(ball, 0.3f, new Vector3(guitar.transform.position.x - 0.2f, ball.transform.position.y, ball.transform.position.z));
            ball.transform.Find("flyBall").gameObject.SetActive(true);
            // Cancels every pending Invoke on this component, which ends the hp swing; the
            // zero-length tween then freezes hp where it is, and ballToGuitar reads that position.
            CancelInvoke();
            TweenPosition.Begin(hp, 0, new Vector3(hp.transform.localPosition.x, hp.transform.localPosition.y, hp.transform.localPosition.z));

            Invoke("ballToStartPos", 1.2f);
            Invoke("stickToStartRot", 0.2f);
            Invoke("ballToGuitar", 0.3f);
            hockeyStick.GetComponent<BoxCollider2D>().enabled = false;
            hockeyStick.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 20));
            ball.GetComponent<AudioSource>().Play();
        }


    }

    void ballToGuitar() {
        if (guitarNumber == 0 || guitarNumber == 2)
        {
            TweenPosition.Begin(ball, 0.5f, new Vector3(-4, ball.transform.position.y, ball.transform.position.z));
            ball.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 180));
        }
        else if (guitarNumber == 1)
        {
            TweenPosition.Begin(ball, 0.5f, new Vector3(-4, -3, ball.transform.position.z));
            ball.transform.rotation = Quaternion.Euler(new Vector3(0, 0, -165));
        }
        else if (guitarNumber == 3)
        {
            // The rise is 1.25 times the distance of hp's world y from 1; for example, hp stopped
            // at y -0.2 gives a rise of 1.5.
            TweenPosition.Begin(ball, 0.5f, new Vector3(alveolusColl.transform.position.x, ball.transform.position.y + Mathf.Abs(1.25f * (hp.transform.position.y - 1)), ball.transform.position.z));
            ball.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 90));
        }
    }

    void stickToStartRot() {
        hockeyStick.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
    }

    void ballToStartPos() {
        TweenPosition.Begin(hp, 0, hpStartPos);
        toolbar.SetActive(false);
        ball.transform.Find("flyBall").gameObject.SetActive(false);
        // Runs at 1.2 seconds, after the 0.3 second flight to the guitar and the 0.5 second flight
        // from it.
        if (ball.transform.position.y >= alveolusColl.transform.position.y)
        {
            // A hit leaves the stick's collider off, so no further shot can start.
            coinAudio.Play();
            ball.SetActive(false);
            Invoke("showBall", 0.5f);
            guitar.GetComponent<BoxCollider2D>().enabled = false;
        }
        else
        {
            TweenPosition.Begin(ball, 0, ballStartPos);
            hockeyStick.GetComponent<BoxCollider2D>().enabled = true;
            ball.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
        }
    }

    void showBall() {
        ball.SetActive(true);
        TweenPosition.Begin(ball, 0.8f, new Vector3(ball.transform.position.x + 0.1f, -1.3f, ball.transform.position.z));
        Invoke("keyToBottom",0.2f);
    }

    void keyToBottom() {
        key.SetActive(true);
        TweenPosition.Begin(key, 0.6f, new Vector3(key.transform.position.x - 0.2f, -1.3f, key.transform.position.z));
        TweenScale.Begin(key, 0.6f, new Vector3(key.transform.lossyScale.x + 0.2f, key.transform.lossyScale.y + 0.2f, key.transform.lossyScale.z));
        TweenRotation.Begin(key, 0.6f, Quaternion.Euler(new Vector3(0, 0, 260)));
        // enableKeyEntity runs at 0.7 seconds, after the 0.6 second key tweens finish.
        Invoke("enableKeyEntity", 0.7f);
        Invoke("animateFan", 0.1f);
    }

    void animateFan() {

        fan.transform.rotation = Quaternion.Euler(Vector3.zero);
        TweenRotation.Begin(fan, 2f, Quaternion.Euler(new Vector3(0, 0, 359f)));
        // Resets the rotation to 0 and tweens it to 359 every 2 seconds, and keeps going until a
        // CancelInvoke on this component.
        Invoke("animateFan", 2f);
    }

    void enableKeyEntity() {
        key.GetComponent<Entity>().clickToPickUpTurnOn();
        clickAudio.Play();
    }

    public void openDoor()
    {
        doorlock.SetActive(false);
        GetComponent<AudioSource>().Play();
        GameObject.Find("Exit").GetComponent<Exit>().openDelayed_1();
    }

    // Update is called once per frame
    void Update () {
		
	}
}
