/*
 * Moves a puzzle cell into a free slot after a touch. A touch opens a 0.1 second window in which
 * trigger hits record a target slot; the cell is then reparented and tweened onto that slot. Slots
 * are Level025Collider objects whose names contain col1 or centerCollider. The cell and its child
 * cellCollider mark slots as occupied on enter, and this class frees them on exit. A cell that
 * lands on the center slot carries the shared colliders object, which goes back under bottomCircle
 * when it leaves; a move to any other slot makes the controller check for a solved board.
 */
using UnityEngine;

public class Level025Cell : MonoBehaviour {

    /// <summary>
    /// Group of colliders that travels with whichever cell holds the center slot; OnTouchDown turns
    /// it on only when its parent's name equals this cell's name.
    /// </summary>
    public GameObject colliders;
    public GameObject bottomCircle;


    [HideInInspector]
    public GameObject emptyPosition;
    public bool isTouchDown;
    public string collisionObjName;

    Level025Controller controller;

    // Use this for initialization
    void Start()
    {
        controller = FindObjectOfType<Level025Controller>();
    }

    void OnTouchDown(Vector2 pos)
    {
        controller.clickAudio.Play();
        isTouchDown = true;
        // The child cellCollider is active only during the 0.1 second window, and its own enter
        // handler fills emptyPosition on this cell.
        transform.Find("cellCollider").gameObject.SetActive(true);

        if (colliders.transform.parent.name == gameObject.name)
        {
            colliders.SetActive(true);
        }
        

        // Gives the physics step time to report triggers before move decides where the cell goes.
        Invoke("disableCollider", 0.1f);
    }

    void disableCollider() {
        transform.Find("cellCollider").gameObject.SetActive(false);
        isTouchDown = false;
        colliders.SetActive(false);
        move();

    }

    void move() {
        // If no free slot was touched in the window, nothing moves.
        if (emptyPosition != null) {
            // After reparenting, the cell and the slot share a parent, so the slot's local
            // position is the cell's target, while z keeps the cell's own depth.
            gameObject.transform.parent = emptyPosition.transform.parent;
            TweenRotation.Begin(gameObject, 0.4f, Quaternion.Euler(new Vector3(0, 0, emptyPosition.GetComponent<Level025Collider>().colliderAngle)));
            TweenPosition.Begin(gameObject, 0.4f, new Vector3(emptyPosition.transform.localPosition.x, emptyPosition.transform.localPosition.y, gameObject.transform.localPosition.z));
            // A center move returns before emptyPosition is cleared and skips checkFinish; the
            // colliders are attached 0.5 seconds later, after the 0.4 second tween ends.
            if (emptyPosition.name == "centerCollider") {
                Invoke("addCenterColliders", 0.5f);
                return;
            }else
            {
                Invoke("checkFinish", 0.6f);
            }
            
           
        }
        emptyPosition = null;
        
    }

    private void OnTouchUp()
    {
    }

    void addCenterColliders() {
        colliders.transform.parent = gameObject.transform;
        colliders.transform.localPosition = Vector3.zero;
        // Copies the cell's local rotation so the colliders sit at the same angle as the cell.
        colliders.transform.localRotation = Quaternion.Euler(gameObject.transform.localRotation.eulerAngles);
    }

    void checkFinish() {
        controller.checkFinish();
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        // && binds tighter than ||, so a center slot becomes the target even without a touch,
        // while col1 slots count only during the touch window; occupied slots are never chosen.
        if (col.gameObject.name.Contains("col1") && isTouchDown || col.gameObject.name.Contains("centerCollider")) {
            if(!col.gameObject.GetComponent<Level025Collider>().isCollised)
                emptyPosition = col.gameObject;
        }
        if (col.gameObject.name.Contains("col1") && !col.gameObject.GetComponent<Level025Collider>().isCollised ||
            col.gameObject.name.Contains("centerCollider") && !col.gameObject.GetComponent<Level025Collider>().isCollised ) {
            col.gameObject.GetComponent<Level025Collider>().isCollised = true;
            col.gameObject.GetComponent<Level025Collider>().collisedObj = gameObject;
            // colliderAngle is recorded only once, while it is still 0, from this cell's world z
            // rotation; move later tweens cells to that angle.
            if (col.gameObject.GetComponent<Level025Collider>().colliderAngle == 0)
                col.gameObject.GetComponent<Level025Collider>().colliderAngle = gameObject.transform.rotation.eulerAngles.z;
            collisionObjName = col.gameObject.name;
        }

    }

    private void OnTriggerExit2D(Collider2D col)
    {
        // Exits reported while the slot and the cell coincide exactly in x and y are ignored, so a
        // cell resting on its slot keeps it.
        if (col.gameObject.transform.position.x == transform.position.x &&
            col.gameObject.transform.position.y == transform.position.y)
            return;

        // Only the cell recorded as the slot's occupant, matched by name, can free the slot.
        if (col.gameObject.name.Contains("col1") && col.gameObject.GetComponent<Level025Collider>().collisedObj.name == gameObject.name ||
            col.gameObject.name.Contains("centerCollider") && col.gameObject.GetComponent<Level025Collider>().collisedObj.name == gameObject.name)
        {
            col.gameObject.GetComponent<Level025Collider>().isCollised = false;
            print(col.GetType());
            if (col.gameObject.name.Contains("centerCollider"))
            {
                colliders.transform.parent = bottomCircle.transform;
                colliders.transform.localPosition = Vector3.zero;
                colliders.transform.localRotation = Quaternion.Euler(Vector3.zero);
            }
        }
    }

    // Update is called once per frame
    void Update () {
		
	}

}
