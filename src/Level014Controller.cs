/*
 * Drives a puzzle built from a light switch, a letter, a dog, a ball and a lead. disableLight
 * toggles darkness: going dark drops the letter, schedules the dog to grab it, and brings the
 * light back 2 s later. After the light returns, the dog tears the letter into pieces, which fade
 * out, and the letter is reset. Once the ball is given, animateDog mirrors the dog every second.
 * leadToDog succeeds only while the dog's x scale is negative; it then swaps in dogToLestnica and
 * cancels all pending Invokes.
 */
using UnityEngine;

public class Level014Controller : MonoBehaviour {
	
	public GameObject blackPoint;
	public GameObject vikl;
	public GameObject letter;
	public GameObject dogNormal;
	public GameObject dogLetter;
	public GameObject pieces;
	public GameObject lead_part;
	public GameObject lead;
	public GameObject ball;
	public GameObject dogToLestnica;
	public GameObject letterBig;
	
	public AudioSource clickAudio;
	public AudioSource dogPlayAudio;
	
	private Vector3 letterStartPos;
	
	private bool isDogToLestnica;
	
	// Use this for initialization
	void Start () {
		letterStartPos  = letter.transform.position;
		dogPlayAudio = dogNormal.GetComponent<AudioSource>();
	}
	
	public void disableLight(){
		blackPoint.SetActive (!blackPoint.activeSelf);
		// Each call flips blackPoint. The call scheduled two seconds later finds blackPoint
		// inactive, so only this collider re-enable and the click sound run. While it is dark, the
		// collider is switched off again below.
		vikl.GetComponent<BoxCollider2D>().enabled = true;
		
		if (blackPoint.activeSelf) {
			Invoke("disableLight",2);
			
			if(!isDogToLestnica)
				Invoke ("dogToLetter",2.1f);
			
			vikl.GetComponent<BoxCollider2D>().enabled = false;
			letter.SetActive (true);
			letterToBottom ();
		}
		clickAudio.Play();
	}
	
	private	void letterToBottom(){
		TweenPosition.Begin(letter,0.4f,new Vector3(letter.transform.position.x,-0.9f,letter.transform.position.z));
	}
	
	private void dogToLetter(){
		
		dogNormal.SetActive(false);
		dogLetter.SetActive (true);
		Invoke ("dogToNormal",1);
	}
	
	private void dogToNormal(){
		letter.SetActive(false);
		dogNormal.SetActive(true);
		
		pieces.SetActive(true);
		dogLetter.SetActive (false);
		Invoke ("hidePices",0.5f);
	}
	
	private void hidePices(){
		TweenColor.Begin (pieces,0.5f, new Color(1,1,1,0));
		Invoke("hidePices2",0.5f);
	}
	
	private void hidePices2(){
		pieces.SetActive (false);
		letter.transform.position = letterStartPos;
		
		TweenColor.Begin (pieces,0,new Color(1,1,1,1));
	}
	
	public void clickToLead(){
		lead_part.SetActive(false);
		lead.GetComponent<SpriteRenderer>().enabled = true;
	}
	
	public void ballToDog(){
		ball.SetActive(true);
		Invoke ("animateDog",1);
	}
	
	private void animateDog(){
		dogNormal.transform.localScale = new Vector3(dogNormal.transform.localScale.x * -1,dogNormal.transform.localScale.y,dogNormal.transform.localScale.z);
		Invoke("animateDog",1);
		
		if(!dogPlayAudio.isPlaying) dogPlayAudio.Play();
	}
	
	public void leadToDog(){
		if (ball.activeSelf) {
			
			if(dogNormal.transform.localScale.x < 0){
				FindObjectOfType<Inventory>().removeActiveEntity();
				dogToLestnica.SetActive(true)	;
				// This stops the self-repeating animateDog loop along with any letter or dog steps
				// still pending on this component.
				CancelInvoke();
				letter.GetComponent<BoxCollider2D>().enabled = true;
				dogNormal.SetActive(false);
				isDogToLestnica = true;
			}
		}
	}
	
	public void scaleLetter(){
		letterBig.SetActive(!letterBig.activeSelf);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
