/*
 * Checks a combination lock built from a row of key objects: checkFinish joins each key's current
 * NumericBox character in array order and, when the result matches an accepted string, disables
 * the keys, plays this object's sound and opens the exit.
 */
using UnityEngine;

public class ControllerLockPassword : MonoBehaviour {

    public GameObject[] arrKey;
    string pass1 = "a^2+b^2";
    string pass2 = "b^2+a^2";
    string currentPass = string.Empty;
    public int hideAnimVariable;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void checkFinish()
  {
      currentPass = string.Empty;
      for (int i = 0; i < arrKey.Length; i++)
      {
          currentPass += arrKey[i].GetComponent<NumericBox>().currentAlfabet;
      }
      // Two strings are accepted, so the two halves may be entered in either order; any other
      // string leaves the keys clickable.
      if (currentPass == pass1 || currentPass == pass2)
      {
          for (int i = 0; i < arrKey.Length; i++)
          {
              arrKey[i].GetComponent<BoxCollider2D>().enabled = false;
          }
		GetComponent<AudioSource> ().Play ();
		GameObject.Find ("Exit").GetComponent<Exit> ().openDelayed_1();
      }
    }
}
