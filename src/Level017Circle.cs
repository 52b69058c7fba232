/*
 * Runs one peg on the board: dropping it on a free cell at the right distance moves it there and
 * removes the peg in between. While the peg moves, OnTriggerEnter2D records the last cell touched
 * in emptyPoint and flags cells under pegs through Level017Point. It also lists in arrHasPos the
 * unflagged cells whose distance from startPos is between 0.7 and 0.95. On release, a valid target
 * sends the shared collider object to the midpoint, and getCenterPoint uses the cells that object
 * touched to find the peg to remove. Otherwise the peg tweens back.
 */
using UnityEngine;
using System.Collections;

public class Level017Circle : MonoBehaviour {
	
	private Vector3 startPos;
	
	public GameObject emptyPoint;
	public GameObject deleteObj;
	public GameObject collider;
	public GameObject currentPoint;
	
	private Level017Controller controller;		
	
	public ArrayList arrDeletedItems = new ArrayList();
	public ArrayList arrHasPos = new ArrayList();
	
	// Use this for initialization
	void Start () {
		startPos = transform.localPosition;
		controller = FindObjectOfType<Level017Controller>();
	}
	
	void OnTouchDown(Vector2 pos){
		controller.clickAudio.Play();
		TweenPosition.Begin (gameObject,0,gameObject.transform.localPosition + new Vector3(0,0,-0.1f));
		gameObject.transform.Find ("colliders").gameObject.SetActive(true);
		Invoke ("disableColliders",0.2f);
	}
	
	private void disableColliders(){
		gameObject.transform.Find ("colliders").gameObject.SetActive(false);
	}
	
	void OnTouchUp(){
		var isEmptyCell = false;
		
		if (emptyPoint != null && emptyPoint.name.Contains("point")) {
			for(int i = 0; i <arrHasPos.Count;i++){
				if((arrHasPos[i] as GameObject).name == emptyPoint.name){
					// Lerp at 0.5 gives the midpoint. For example, a start at (0,0) and a target
					// at (0.8,0) put the collider at (0.4,0), the cell between them.
					collider.transform.localPosition = Vector3.Lerp(emptyPoint.transform.localPosition,startPos,0.5f);
					Invoke ("getCenterPoint",0.1f);
					isEmptyCell = true;
				} 
			}
		}
		
		if (!isEmptyCell) {
			TweenPosition.Begin (gameObject,0.2f,startPos);
			controller.disableColliders();
			Invoke ("enablePointCollider",0.2f);
		}
				
		// arrHasPos is cleared on every release so candidates from one drag never carry over into
		// the next.
		arrHasPos.Clear();
	}
	
	private void disablePointCollider(){
		controller.disableColliders();
	}
	
	private void enablePointCollider(){
		controller.enableColliders();
	}

	private void getCenterPoint(){
		controller.bigCollider.SetActive(true);
		deleteObj = null;
		
		var tempArr = collider.GetComponent<Level017Collider>().arrDelItems;
		
		for (var i = 0; i <tempArr.Count;i++) {
			// A cell counts only if it is flagged as occupied by a peg other than this one. If
			// several cells qualify, the last one in the list is chosen.
			if((tempArr[i] as GameObject).GetComponent<Level017Point>().collisionObj.name != gameObject.name && (tempArr[i] as GameObject).GetComponent<Level017Point>().isCollised){
				deleteObj = (tempArr[i] as GameObject).GetComponent<Level017Point>().collisionObj;
				(tempArr[i] as GameObject).GetComponent<Level017Point>().isCollised = false;
			}
		}
		
		if(deleteObj != null){
			// On a successful jump, startPos becomes the target cell, so the tween at the end of
			// this method lands the peg there. Otherwise the peg returns to its old spot.
			startPos = emptyPoint.transform.localPosition + new Vector3(0,0,-0.1f);
			Invoke ("deleteItem",0.2f);
			controller.waterAudio.Play();
			
			currentPoint.gameObject.GetComponent<Level017Point>().isCollised = false;

			currentPoint = emptyPoint;
			
		} else {
			controller.bigCollider.SetActive (false);
		}
		
			
		collider.GetComponent<Level017Collider>().arrDelItems.Clear();
		
		collider.transform.position = new Vector3(5,5);
		
		TweenPosition.Begin (gameObject,0.2f,startPos);

		
	}

	private void deleteItem(){
		deleteObj.SetActive(false);
		enablePointCollider();	
		controller.bigCollider.SetActive (false);
		controller.checkFinish();
	}
	
	void OnTriggerEnter2D(Collider2D col){
		
		if (col.gameObject.name.Contains("point")) {
			emptyPoint = col.gameObject;
			
			if(gameObject.transform.position.x == col.gameObject.transform.position.x){
				if(gameObject.transform.position.y == col.gameObject.transform.position.y){
					currentPoint = col.gameObject;
				}
			}
			
			if(!col.gameObject.GetComponent<Level017Point>().isCollised){
				if(Mathf.Abs(col.gameObject.transform.position.x - gameObject.transform.position.x) < 0.2f){
					col.gameObject.GetComponent<Level017Point>().isCollised = true;
					col.gameObject.GetComponent<Level017Point>().collisionObj = gameObject;
				}
			}
			
			if(Vector3.Distance(emptyPoint.transform.localPosition, startPos) > 0.7f && Vector3.Distance(emptyPoint.transform.localPosition, startPos) < 0.95f && 
				!(col.gameObject.GetComponent<Level017Point>().isCollised) && !arrHasPos.Contains(col.gameObject)){
						arrHasPos.Add(col.gameObject);
			} 	
				
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
