/*
 * Checks a sum grid. Enabled tiles in arrButtons are added into five column sums and five row sums
 * by their exact world position. Each sum is compared with a target tile in arrPassesHor or
 * arrPassesVer. Matching target pairs turn green and the others turn white; when every pair
 * matches, the desk slides away and the exit opens.
 */
using System.Collections;
using UnityEngine;

public class Level028Controller : MonoBehaviour {

    public GameObject[] arrButtons;
    public GameObject[] arrPassesVer;
    public GameObject[] arrPassesHor;
    public GameObject deskCollider;

    /// <summary>
    /// Column and row totals, five entries each, added in Start; checkFinish zeroes and refills
    /// them on every call.
    /// </summary>
    ArrayList arrChislosX = new ArrayList();
    ArrayList arrChislosY = new ArrayList();

    /// <summary>
    /// Tile positions are matched with ==, so a tile counts only when its x or y is exactly one of
    /// these values.
    /// </summary>
    float[] arrPosX = { -1.3f, -0.65f, 0, 0.65f, 1.3f };
    float[] arrPosY = { -0.5f, 0.25f, 1, 1.75f, 2.50f };

    int horisontalCount;
    int verticalCount;

    public AudioSource magicAudio;
    public AudioSource clickAudio;


	// Use this for initialization
	void Start () {

        for (int i = 0; i < 5; i++)
        {
            arrChislosX.Add(0);
            arrChislosY.Add(0);
        }
    }

    public void checkFinish()
    {
        for (int i = 0; i < arrChislosX.Count; i++)
        {
            arrChislosX[i] = 0;
            arrChislosY[i] = 0;
        }

        for (int i = 0; i < arrButtons.Length; i++)
        {
            for (int j = 0; j < arrPosX.Length; j++)
            {
                if (arrButtons[i].transform.position.x == arrPosX[j] && arrButtons[i].GetComponent<Level028Button>().isEnable)
                {
                    // Example: an enabled tile at x 0.65 with chislo 3 adds 3 to arrChislosX[3].
                    arrChislosX[j] = (int)arrChislosX[j] + arrButtons[i].GetComponent<Level028Button>().chislo;
                }
            }

            for (int j = 0; j < arrPosY.Length; j++)
            {
                if (arrButtons[i].transform.position.y == arrPosY[j] && arrButtons[i].GetComponent<Level028Button>().isEnable)
                {
                    arrChislosY[j] = (int)arrChislosY[j] + arrButtons[i].GetComponent<Level028Button>().chislo;
                }
            }

        }

        getHorisontal();
        getVertical();
        
            // Each pass array holds two tiles per line, so half its length is the number of lines
            // that must match.
            if (horisontalCount == arrPassesHor.Length / 2 && verticalCount == arrPassesVer.Length / 2)
            {
                Invoke("hideDesk", 2f);
                magicAudio.Play();
                deskCollider.SetActive(true);
            }
          
        
    }

    void getHorisontal()
    {
        horisontalCount = 0;

        for (int i = 0; i < arrChislosX.Count; i++)
        {
            // Pair i is made of tiles 2i and 2i+1. Only the first holds the target, but both
            // change color.
            if (arrPassesHor[i * 2].GetComponent<Level028Button>().chislo == (int)arrChislosX[i])
            {
                arrPassesHor[i * 2].GetComponent<Level028Button>().setFinished();
                arrPassesHor[i * 2 + 1].GetComponent<Level028Button>().setFinished();
                horisontalCount++;
            }
            else {
                arrPassesHor[i * 2 + 1].GetComponent<Level028Button>().unFinished();
                arrPassesHor[i * 2].GetComponent<Level028Button>().unFinished();
            }


        }
    }

    void getVertical()
    {
        verticalCount = 0;

        for (int i = 0; i < arrChislosY.Count; i++)
        {
            // Rows are read in reverse, so pair 0 is compared with index 4 (the row at y 2.5), and
            // pair 4 with the row at y -0.5.
            if (arrPassesVer[i * 2].GetComponent<Level028Button>().chislo == (int)arrChislosY[4 - i])
            {
                arrPassesVer[i * 2].GetComponent<Level028Button>().setFinished();
                arrPassesVer[i * 2 + 1].GetComponent<Level028Button>().setFinished();
                verticalCount++;
            }
            else {
                arrPassesVer[i * 2 + 1].GetComponent<Level028Button>().unFinished();
                arrPassesVer[i * 2].GetComponent<Level028Button>().unFinished();
            }
        }
    }

    void hideDesk() {
        // The two-value Vector3 sets z to 0.
        TweenPosition.Begin(gameObject, 1f, new Vector3(5.4f, transform.position.y));
        Invoke("openDoor", 1f);
    }

    public void openDoor()
    {
        GetComponent<AudioSource>().Play();
        GameObject.Find("Exit").GetComponent<Exit>().openDelayed_1();
    }

    // Update is called once per frame
    void Update () {
       
    }
}
