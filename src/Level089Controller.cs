/*
 * Drives a lamp puzzle: onOffLight toggles the light, tints the lamp top and shows the key while
 * lit. clickToKey removes the lamp collider, so switching the light off no longer hides the key.
 * openDoor hides the lock, plays a sound and opens the exit.
 */
using UnityEngine;
public class Level089Controller : MonoBehaviour 
{
		public GameObject light1;
		public GameObject key;
		public GameObject lampTop;
		public GameObject doorlock;
		public GameObject  lampCollider;
		public AudioSource clickAudio;

		void Start () 
		{
		}

		public void onOffLight ()
		{
			// The first toggle switches the lamp top's collider on, and it stays on from then on.
			if (!lampTop.GetComponent<BoxCollider2D>().enabled)
			{
				lampTop.GetComponent<BoxCollider2D>().enabled = true;
			}
            
            

            light1.SetActive(!light1.activeSelf);
		
		    if (light1.activeSelf)
		    {
                TweenColor.Begin(lampTop, 0.2f, new Color32(243, 251, 192, 194));
                key.SetActive(true);
			}
			else
			{
                TweenColor.Begin(lampTop, 0.2f, new Color32(255, 255, 255, 194));
                if (lampCollider.activeSelf)
				{
					key.SetActive(false);
				}
			}
            clickAudio.Play();
        }

        public void openDoor ()
		{
			doorlock.SetActive(false);
            this.gameObject.GetComponent<AudioSource>().Play();
            GameObject.Find("Exit").GetComponent<Exit> ().openDelayed_1 ();
		}

		public void clickToKey ()
		{
			lampCollider.SetActive(false);
            TweenColor.Begin(key, 0.1f, Color.white);
		}










		// Update is called once per frame
		void Update ()
		{
			
		}
}
