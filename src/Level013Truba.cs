/*
 * Records the start positions of three pipe objects in Start. moveTruba tweens this object to x =
 * -50 over 20 seconds, keeping its y, and sets z to zero because the Vector3 has only two
 * arguments.
 */
using UnityEngine;

public class Level013Truba : MonoBehaviour {
	
	public GameObject truba1;
	public GameObject truba2;
	public GameObject truba3;
	
	private Vector3 truba1startPos;
	private Vector3 truba2startPos;
	private Vector3 truba3startPos;
	
	private GameObject currentTruba;
	
	
	// Use this for initialization
	void Start () {
		truba1startPos = truba1.transform.position;
		truba2startPos = truba2.transform.position;
		truba3startPos = truba3.transform.position;
	}
	
	private void moveTruba(){
		TweenPosition.Begin(gameObject,20,new Vector3(-50, gameObject.transform.position.y));
	}
	
	// Update is called once per frame
	void Update () {
	}
}
