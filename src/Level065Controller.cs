/*
 * Empty component: Start and Update do nothing.
 */
using UnityEngine;

public class Level065Controller : MonoBehaviour {

	void Start () {
		
	}

	void Update () {
		
	}
}
