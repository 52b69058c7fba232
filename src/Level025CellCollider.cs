/*
 * Child trigger of a cell that repeats the cell's slot logic on behalf of the parent Level025Cell.
 * During the touch window it picks an unoccupied col1 slot, or any unoccupied center slot, as the
 * parent's target, and it marks each touched free slot as held by the parent.
 */
using UnityEngine;

public class Level025CellCollider : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}

   
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.name.Contains("col1") && transform.parent.gameObject.GetComponent<Level025Cell>().isTouchDown || col.gameObject.name.Contains("centerCollider"))
        {
            if (!col.gameObject.GetComponent<Level025Collider>().isCollised)
                transform.parent.gameObject.GetComponent<Level025Cell>().emptyPosition = col.gameObject;
        }
        if (col.gameObject.name.Contains("col1") && !col.gameObject.GetComponent<Level025Collider>().isCollised ||
            col.gameObject.name.Contains("centerCollider") && !col.gameObject.GetComponent<Level025Collider>().isCollised)
        {
            col.gameObject.GetComponent<Level025Collider>().isCollised = true;
            col.gameObject.GetComponent<Level025Collider>().collisedObj = transform.parent.gameObject;
            // As in the cell, the slot's angle is set once, from the parent's world z rotation,
            // and only while it is still 0.
            if (col.gameObject.GetComponent<Level025Collider>().colliderAngle == 0)
                col.gameObject.GetComponent<Level025Collider>().colliderAngle = transform.parent.gameObject.transform.rotation.eulerAngles.z;
            transform.parent.gameObject.GetComponent<Level025Cell>().collisionObjName = col.gameObject.name;
        }
    }

    // Update is called once per frame
    void Update () {
		
	}
}
