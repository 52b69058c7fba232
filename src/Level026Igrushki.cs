/*
 * Drag-and-drop item that returns to its starting point unless it is dropped on the car (only the
 * object named Stairs) or on Boy02. Trigger enter and exit keep two flags that OnTouchUp reads. A
 * car drop shows the car's Stairs child and hides the item. A boy drop parks the item by the boy;
 * once lights and stairsInCar are both active the controller shows the tablet, otherwise the item
 * goes back after 1.5 seconds.
 */
using UnityEngine;

public class Level026Igrushki : MonoBehaviour {

    Vector3 startPos;
    bool isCollisionWithBoy;
    bool isCollisionStairsWithCar;

    Level026Controller controller;

	// Use this for initialization
	void Start () {
        startPos = transform.position;
        controller = FindObjectOfType<Level026Controller>();
	}

    void OnTouchDown(Vector2 pos) {
        // A zero-length tween to the current position halts any return tween still running, and
        // sorting order 1 draws the item above the others while it is dragged.
        TweenPosition.Begin(gameObject, 0, gameObject.transform.position);
        gameObject.GetComponent<SpriteRenderer>().sortingOrder = 1;
        controller.clickAudio.Play();
    }

    void OnTouchDrag(Vector2 pos) {
    }

    void OnTouchUp() {
        controller.clickAudio.Play();
        // The car check wins when both flags are set.
        if (isCollisionStairsWithCar) {
            controller.car.transform.Find("Stairs").gameObject.SetActive(true);
            gameObject.SetActive(false);
            
        } else if (isCollisionWithBoy) {
            
            TweenPosition.Begin(gameObject, 0.2f, new Vector3(controller.boyLook.transform.position.x - 0.4f, controller.boyLook.transform.position.y + 0.5f, gameObject.transform.position.z));
            // The collider stays off until toStartPos, so the item cannot be grabbed while it sits
            // by the boy.
            gameObject.GetComponent<BoxCollider2D>().enabled = false;
            isCollisionWithBoy = false;
            Invoke("boyLook", 0.2f);
        } else {
            TweenPosition.Begin(gameObject, 0.5f, startPos);
            gameObject.GetComponent<SpriteRenderer>().sortingOrder = 0;
        }

       
    }

    void boyLook() {
        controller.boyLook.SetActive(true);
        controller.boyLookTablet.SetActive(false);
        if (controller.lights.activeSelf && controller.stairsInCar.activeSelf)
        {
            controller.showPlanshet();

        }
        else {
            Invoke("boyLookTablet", 1f);
            Invoke("toStartPos", 1.5f);
        }
       
    }

    void boyLookTablet() {
        controller.boyLook.SetActive(false);
        controller.boyLookTablet.SetActive(true);
    }

    void toStartPos()
    {
        TweenPosition.Begin(gameObject, 0.5f, startPos);
        gameObject.GetComponent<BoxCollider2D>().enabled = true;
        gameObject.GetComponent<SpriteRenderer>().sortingOrder = 0;
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.name == "Boy02")
        {
            isCollisionWithBoy = true;
        }
        if (col.gameObject.name == "Car" && gameObject.name == "Stairs")
        {
            isCollisionStairsWithCar = true;
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.name == "Boy02")
        {
            isCollisionWithBoy = false;
        }
        if (other.gameObject.name == "Car" && gameObject.name == "Stairs")
        {
            isCollisionStairsWithCar = false;
        }
    }

    // Update is called once per frame
    void Update () {
		
	}
}
