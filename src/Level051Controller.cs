/*
 * Shows a clicked pencil's sprite. When the pencil goes to the board, it shows the container, and
 * 0.5 s later it squashes the list to zero width over 1.3 s, starts the pencil's animation and
 * slides it 1.1 units right. The container is hidden 1.2 s after that.
 */
using UnityEngine;

public class Level051Controller : MonoBehaviour 
{
	public GameObject pencilContainer;
	public GameObject list;
	// Use this for initialization
	void Start () 
	{
	
	}

	public void clickToPencil(GameObject pencil)
	{
		pencil.GetComponent<SpriteRenderer> ().enabled = true;
	}

	public void pencilToBoard()
	{
		pencilContainer.SetActive (true);
		Invoke ("openPass", 0.5f);
	}

	private void openPass()
	{
		// An x scale of 0 with y and z at 1 folds the list sideways.
		TweenScale.Begin (list, 1.3f, new Vector3(0, 1,1));
		pencilContainer.transform.Find ("Pencil").gameObject.GetComponent<Animator> ().enabled = true;
		TweenPosition.Begin (pencilContainer, 1.4f, new Vector3(pencilContainer.transform.position.x+1.1f, pencilContainer.transform.position.y, pencilContainer.transform.position.z));
		Invoke ("hidePencil", 1.2f);
	}

	private void hidePencil()
	{
		pencilContainer.SetActive (false);
	}
	// Update is called once per frame
	void Update () 
	{
		
	}
}
