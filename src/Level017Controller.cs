/*
 * Sets up and judges the peg board. Start clones the circle prefab onto every cell in
 * arrEmptyCells except point27, which stays empty; each clone is parented to desk and placed 0.1
 * in front of its cell. disableColliders and enableColliders switch all cell colliders together,
 * and disableColliders also clears every cell's occupied flag. checkFinish counts inactive pegs;
 * when all but one are gone, it plays a sound, slides this object away and opens the exit.
 */
using UnityEngine;

public class Level017Controller : MonoBehaviour {
	
	public GameObject circle;
	public GameObject desk;
	public GameObject desk2;
	public GameObject bigCollider;
	
	public AudioSource magicAudio;
	public AudioSource clickAudio;
	public AudioSource waterAudio;
		
	public GameObject[] arrEmptyCells;
	
	public GameObject[] arrCircles;
	
	
	// Use this for initialization
	void Start () {
		
		// This array has one fewer slot than there are cells, because point27 gets no circle.
		arrCircles = new GameObject[arrEmptyCells.Length - 1];
		
		Input.multiTouchEnabled = false;
		
		for(int i = 0; i < arrEmptyCells.Length; i++){
			
			if (arrEmptyCells[i].name != "point27") {
								
				GameObject tempGo = Instantiate(circle) as GameObject;
				
				arrCircles[i]  = tempGo;
				tempGo.transform.parent = desk.transform;
				tempGo.transform.position = arrEmptyCells[i].transform.position + new Vector3 (0,0,-0.1f);
				tempGo.transform.localScale = arrEmptyCells[i].transform.localScale;
				tempGo.name = name + i;
			}
		}
		
		
	}
	
	public void scaleMinigame(){
		clickAudio.Play();
		TweenScale.Begin (desk2, 0.3f, new Vector3 (1.06f, 1.33f, 1));
		TweenPosition.Begin(desk2,0.3f,new Vector3(0,1,desk.transform.position.z));
		Invoke ("showDesk",0.27f);
	}
	
	private void showDesk(){
		desk2.SetActive(false);
		desk.SetActive(true);
	}
	public void disableColliders(){
		for (var i = 0; i <arrEmptyCells.Length; i++) {
			arrEmptyCells[i].GetComponent<Level017Point>().isCollised = false;
			arrEmptyCells[i].GetComponent<CircleCollider2D>().enabled = false;
		}
	}
	
	public void enableColliders(){
		for (var i = 0; i <arrEmptyCells.Length; i++) {
			arrEmptyCells[i].GetComponent<CircleCollider2D>().enabled = true;
		}
	}
	
	public void checkFinish(){
		int count = 0;
		for(int i = 0; i < arrCircles.Length; i++){
			if(!arrCircles[i].activeSelf){
				count ++;
			}
		}
		// For example, with 14 pegs the check passes once 13 are inactive, leaving a single peg on
		// the board.
		if(count == arrCircles.Length - 1){
			bigCollider.SetActive(true);
			magicAudio.Play();
			Invoke ("hideDesk",1);
		}
		
	}
	
	private void hideDesk(){
		TweenPosition.Begin(gameObject,1,new Vector3(5,0,0));
		Invoke ("openDoor",1.3f);
	}
	
	public void openDoor(){
		gameObject.GetComponent<AudioSource>().Play();
		GameObject.Find ("Exit").GetComponent<Exit>().openDelayed_1();
	}
	// Update is called once per frame
	void Update () {
	
	}
}
