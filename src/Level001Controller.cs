/*
 * Runs a sink puzzle in which tap clicks toggle the hot and cold sprites and the water, and the
 * stopper plus the hot tap alone schedules steam. The steam closes the minigame, re-enables the
 * digital lock and reveals the big steam and the numbers. A rope pull toggles the fan, which fades
 * the steam. The bool fields are the shared state, and delayed Invoke calls order the steps.
 */
using System;
using UnityEngine;

public class Level001Controller : MonoBehaviour {

    public GameObject minigame, stoper, water,water2,par, fan,rope,parBig,numbers,
        steam1, steam2, digitalLock;

    public Sprite craneHotOpen, craneHotClose, craneColClose, craneColdOpen;


    private bool isStoperToRakovina;

    private bool isHotCraneOpen, isColCraneOpen, isFanEnable;

    private Vector3 ropeStartPos;
    public AudioSource clickAudio;

    private  void Start () {
        // The rope's rest position is captured once here, and both rope tweens are placed relative
        // to it.
        ropeStartPos = rope.transform.position;
    }

    public void showMinigame() {
        // Once the small steam has appeared the puzzle is finished, so the minigame no longer
        // reopens.
        if (par.activeSelf) {
            return;
        }
        minigame.SetActive(true);
        clickAudio.Play();
        digitalLock.SetActive(false);

    }

    public void showStopper() {
        stoper.GetComponent<SpriteRenderer>().enabled = true;
        isStoperToRakovina = true;
        showWater();
    }

    public void openCloseCrane(GameObject crane) {
        

            // Any crane whose name lacks "Hot" is handled as the cold tap.
            if (crane.name.Contains("Hot")) {
                if (!isHotCraneOpen) {
                    crane.GetComponent<SpriteRenderer>().sprite = craneHotOpen;
                } else {
                    crane.GetComponent<SpriteRenderer>().sprite = craneHotClose;
                }
                isHotCraneOpen = !isHotCraneOpen;
            } else {
                if (!isColCraneOpen) {
                    crane.GetComponent<SpriteRenderer>().sprite = craneColdOpen;
                } else {
                    crane.GetComponent<SpriteRenderer>().sprite = craneColClose;
                }
                    isColCraneOpen = !isColCraneOpen;
            }

        showWater();
         // showWater only switches water on, so the water is hidden here when both taps end up
         // closed.
         if (!isHotCraneOpen && !isColCraneOpen) {
             water.SetActive(false);
         }
    }

    private void showWater() {
        if (isHotCraneOpen || isColCraneOpen) {
            water.SetActive(true);
            if (isStoperToRakovina) {
                water2.SetActive(true);
                TweenScale.Begin(water2, 1, new Vector3(1, 1, 1));
            }
        }

        // Steam needs the hot tap alone with the stopper in; opening cold too skips it, and any
        // change drops the steam still pending, so only the last qualifying call schedules showPar.
        CancelInvoke("showPar");
        if (isHotCraneOpen && !isColCraneOpen && isStoperToRakovina) {
            Invoke("showPar", 1.5f);
        }
            
    }

    private void showPar() {
        par.SetActive(true);
        // The minigame hides one second after the steam appears, which is 2.5 seconds after the
        // qualifying tap click.
        Invoke("hideMinigame", 1);
        digitalLock.SetActive(true);
    }
	
    public void closeMinigame() {
        minigame.SetActive(false);
        clickAudio.Play();
        digitalLock.SetActive(true);
    }

    private void hideMinigame() {
        minigame.SetActive(false);
        parBig.SetActive(true);
        numbers.SetActive(true);
        // This covers a fan turned on before the steam appeared; enableFan covers a fan turned on
        // afterwards.
        if (isFanEnable) {
            Invoke("hideSteam", .8f);
        }
    }

    public void swipeRope() {

        TweenPosition.Begin(rope, 0.3f, new Vector3(ropeStartPos.x, ropeStartPos.y, ropeStartPos.z));
        // The rope moves to its rest position over 0.3s, then to 0.3 units above it over 0.3s. The
        // fan toggles at 0.6s, once both tweens end.
        Invoke("ropeToStartPos", 0.3f);
        Invoke("enableFan", 0.6f);
    }

    private void ropeToStartPos() {
        rope.GetComponent<AudioSource>().Play();
        TweenPosition.Begin(rope, 0.3f, new Vector3(ropeStartPos.x, ropeStartPos.y + 0.3f, ropeStartPos.z));

    }

    private void hideSteam() {
       
        TweenColor.Begin(steam1, 2.5f, new Color(1,1,1,0));
        TweenColor.Begin(steam2, 2.5f, new Color(1, 1, 1, 0));

    }

    private void enableFan() {
      
        fan.GetComponent<Animator>().enabled = !isFanEnable;
        isFanEnable = !isFanEnable;
        if (isFanEnable) {
            fan.GetComponent<AudioSource>().Play();
        }
        else {
            fan.GetComponent<AudioSource>().Stop();
        }

        // The steam fades only once the numbers are visible.
        if (numbers.activeSelf) {
            Invoke("hideSteam", .5f);
        }

        
    }



    // Update is called once per frame
    void Update () {
		
	}
}
