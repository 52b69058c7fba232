/*
 * When this line enters a "45" or "62" mark, it appends that name to the controller's currentPass.
 * When it leaves the mark, it clears currentPass, so currentPass only names a mark while the line
 * is over it.
 */
using UnityEngine;

public class Level016LineCollider : MonoBehaviour {
	
	private Level016Controller controller;
	
	public bool isCollision;
	
	// Use this for initialization
	void Start () {
		controller = FindObjectOfType<Level016Controller>();
	}
	
	void OnTriggerEnter2D(Collider2D col){
		
		if (col.gameObject.name == "45" || col.gameObject.name == "62") {
			controller.currentPass += col.gameObject.name;
		}
		
	}
	
	void OnTriggerExit2D(Collider2D col){
		if (col.gameObject.name == "45" || col.gameObject.name == "62") {
			controller.currentPass = string.Empty;
		}
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
