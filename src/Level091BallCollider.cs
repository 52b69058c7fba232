using System.Collections.Generic;
using UnityEngine;

public class Level091BallCollider : MonoBehaviour {

    public List<GameObject> arrBlueSquares = new List<GameObject>();

    // Use this for initialization
    void Start () {
		
	}

    void OnTriggerEnter2D (Collider2D col)
    {
        // Duplicates are skipped, so a square that re-enters is listed once.
        if (col.gameObject.name.Contains("orangeSquare")&& !arrBlueSquares.Contains (col.gameObject))
        {
            arrBlueSquares.Add(col.gameObject);
        }
    }

    // Update is called once per frame
    void Update () {
		
	}
}
