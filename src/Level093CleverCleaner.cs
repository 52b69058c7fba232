/*
 * Plays the cleaner's animation on touch. While the key is hidden, it shows clenerBig and sends
 * the cleaner back to its start. Otherwise it slows the animator to 0.4 and triggers start when
 * the umbrella is shown, or toKey when it isn't. isStart blocks further triggers for 9 s, and any
 * object named key that the cleaner touches is hidden.
 */
using UnityEngine;

public class Level093CleverCleaner : MonoBehaviour {
    
public GameObject umbrella;

public GameObject key;

public GameObject clenerBig;

    // Use this for initialization
    void Start () {
		
	}

    bool isStart = false;

	void OnTouchDown(Vector2 pos)
    {
        if (!key.activeSelf)
        {
            clenerBig.SetActive(true);
            GetComponent<Animator>().SetTrigger("goStartPosition");
            return;
        }

        GetComponent<Animator>().speed = 0.4f;

        if (umbrella.activeSelf)
        {
            if (isStart) return;
            GetComponent<Animator>().SetTrigger("start");
            isStart = true;
            Invoke("clenerToStartPos",9);
        }
        else
        {
            if (isStart) return;
            GetComponent<Animator>().SetTrigger("toKey");
            isStart = true;
            Invoke("clenerToStartPos", 9);
        }
    }

    void clenerToStartPos ()
    {
        isStart = false;
    }

   void OnTriggerEnter2D(Collider2D col)
   {
       if ((col.gameObject.name == "key"))
       {
           col.gameObject.SetActive(false);
       }
   }

	// Update is called once per frame
	void Update () {
		
	}
}
