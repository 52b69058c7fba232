/*
 * Handles the player's helicopter in the flying minigame by reacting to trigger contacts. Entering
 * a "collider" object adds a point to the score shown as N/30. Entering "you_win" halts the scene
 * and parks the helicopter. Touching any object whose name contains "truba", or "bottomCollider",
 * crashes it. A crash runs a timed chain through Invoke: the boom shows for 0.3 s, then the
 * container animator plays for 2 s, then restart resets the pipe animator, minigame, clouds,
 * collider and score through the Level013Controller found in Start.
 */
using UnityEngine;

public class Level013Helicopter : MonoBehaviour {

	public GameObject lblScore;
	public GameObject boom;
	public GameObject grass;
	public GameObject heliContainer;
		
	private int score = 0;
	
	private Level013Controller controller;
	
	void Start () {
		controller = FindObjectOfType<Level013Controller>();
	}
	
	void OnTriggerEnter2D(Collider2D col){
		if (col.gameObject.name == "collider"){
			score++;
			lblScore.GetComponent<UILabel>().text = score+"/30";
		}
		if (col.gameObject.name == "you_win"){
			controller.disableGrassAnimation();
			controller.pauseCloudsAnimation();
			controller.heliCollider.SetActive(false);
			// Removing the Rigidbody2D ends physics movement after a win. The crash path below
			// keeps the body and only makes it kinematic.
			Destroy (gameObject.GetComponent<Rigidbody2D>());
			Invoke("disableTrubaAnimator",2f);
			// The helicopter settles 1.2 below the "you_win" object.
			gameObject.transform.position = new Vector3(col.gameObject.transform.position.x , col.gameObject.transform.position.y - 1.2f , transform.position.z);
		}
		if (col.gameObject.name.Contains("truba") || col.gameObject.name == "bottomCollider"){
			controller.trubi.GetComponent<Animator>().speed = 0;
			controller.disableGrassAnimation();
			controller.pauseCloudsAnimation();
			boom.SetActive(true);
			controller.boomAudio.Play();
			controller.heliCollider.SetActive(false);
			// Turning off the collider and freezing the body keeps more pipe contacts from
			// re-entering this branch while the crash sequence runs.
			gameObject.GetComponent<PolygonCollider2D>().enabled = false;
			gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
			Invoke("disableBoom",0.3f);	
		}
	}

	private void disableTrubaAnimator(){
		controller.trubi.GetComponent<Animator>().enabled = false;
	}

	private void disableBoom(){
		boom.SetActive (false);
		heliContainer.GetComponent<Animator>().enabled = true;
		Invoke("restart",2f);
	}

	private void restart(){
		controller.boomAudio.Stop();
		controller.trubi.GetComponent<Animator>().speed = 1;
		controller.trubi.GetComponent<Animator>().SetTrigger("toStart");
		heliContainer.GetComponent<Animator>().enabled = false;
		controller.restartMnigame ();
		controller.cloudsToStartPos();
		
		controller.heliCollider.SetActive(true);
		score = 0;
		lblScore.GetComponent<UILabel>().text = score+"/30";
	}
	
	void OnTriggerExit2D(Collider2D other)
	{
		if (other.gameObject.name == "name_obj") {
			
		}
	}				
	// Update is called once per frame
	void Update () {
	
	}
}
