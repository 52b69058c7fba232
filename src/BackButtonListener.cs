using System;
using UnityEngine;

public class BackButtonListener : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        try{
            // On Android the back button arrives as KeyCode.Escape, so this one check covers both
            // keys.
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                // Settings must be on this same GameObject; if it is missing, the exception is
                // logged below.
                gameObject.GetComponent<Settings>().OnClick();
            }
        }catch (Exception e) {
            Debug.Log("ExitGame.class Error: " + e);
        }
    }
}
