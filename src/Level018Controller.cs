/*
 * Runs a room where trief paces between x = -4 and x = 4, and the player can act only while it is
 * near either end. Start begins an endless Invoke loop: each leg tweens for 5 s, and the next leg
 * starts 7 s later with the x scale flipped. paketToBottom and cornToMicroWawe act only when the
 * absolute value of x is above 3. Update puts the package back if it is down while trief is within
 * 2.8 of the centre.
 */
using UnityEngine;

public class Level018Controller : MonoBehaviour {
	
	public GameObject trief;
	public GameObject paket;
	public GameObject paketInBottom;
	public GameObject fire;
	
	public AudioSource fireAudio;
	
	// Use this for initialization
	void Start () {
		Invoke ("moveTriefLeft",1);
	}
	
	private void moveTriefLeft(){
		
		trief.transform.localScale = new Vector3(1,1,1);
		TweenPosition.Begin(trief,5,new Vector3(-4,trief.transform.position.y,trief.transform.position.z));
		Invoke ("moveTriefRight",7);
	}
	
	private void moveTriefRight(){
		trief.transform.localScale = new Vector3(-1,1,1);
		TweenPosition.Begin(trief,5,new Vector3(4,trief.transform.position.y,trief.transform.position.z));
		Invoke ("moveTriefLeft",7);
	}
	
	public void paketToBottom(){
		if (trief.transform.position.x > 3 || trief.transform.position.x < -3) {
			paket.SetActive(false);
			paketInBottom.SetActive(true);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(paketInBottom.activeSelf){
			if(Mathf.Abs(trief.transform.position.x) < 2.8f){
				paket.SetActive(true);
				paketInBottom.SetActive(false);
			}
		}
	}
	
	public void cornToMicroWawe(){
		if (trief.transform.position.x > 3 || trief.transform.position.x < -3) {
			fire.SetActive(true);
			FindObjectOfType<Inventory>().removeActiveEntity();
			Invoke ("playFireAudio",2);
			
		}
	}
	
	private void playFireAudio(){
		fireAudio.Play();
		Invoke ("hideTrief",0.5f);
	}
	
	private void hideTrief(){
		// CancelInvoke ends the pacing loop before the final move, so trief stays where hideTrief
		// sends it.
		CancelInvoke();
		if(trief.transform.lossyScale.x < 0){
			TweenPosition.Begin(trief,0.5f, new Vector3(3.5f, trief.transform.position.y,trief.transform.position.z));
		} else {
			TweenPosition.Begin(trief,0.5f, new Vector3(-3.5f, trief.transform.position.y,trief.transform.position.z));
		}		
		trief.GetComponent<AudioSource>().Play();
		Invoke ("stopFireAudio",1f);
	}
	
	private void stopFireAudio(){
		fire.SetActive(false);
		fireAudio.loop = false;
		Invoke ("openDoor",2);
	}
	
	public void openDoor(){
		gameObject.GetComponent<AudioSource>().Play();
		GameObject.Find ("Exit").GetComponent<Exit>().openDelayed_1();
	}
}
