/*
 * Fitting the pedals shows sparks and, half a second later, starts rotateWhell. rotateWhell turns
 * the wheel from 359 to 0 degrees and reschedules itself every 0.7 seconds. The wire works only
 * while sparks are showing: it connects the wire, hides the sparks, enables the lock's collider
 * and removes the inventory item.
 */
using UnityEngine;

public class Level012Controller : MonoBehaviour
{
	public GameObject wheel;
	public GameObject pedals;
	public GameObject sparks;
	public GameObject wireConnect;
	public GameObject wires;
	public GameObject digitalLock;
	public GameObject letterBig;

	private AudioSource sparksAudio;

	private void Start () 
	{
	}

	public void pedalsToBike ()
	{
		pedals.SetActive (true);
		Invoke ("rotateWhell", 0.5f);
		sparks.SetActive (true);
	}

	private void rotateWhell ()
	{
		wheel.transform.rotation = Quaternion.Euler (new Vector3(0f,0f,359f));
		TweenRotation.Begin (wheel, 0.7f, Quaternion.Euler (new Vector3 (0, 0, 0)));
		Invoke ("rotateWhell", 0.7f);
	}

	public void provodToBike ()
	{
		if (sparks.activeSelf) {
			wireConnect.SetActive (true);
			wires.SetActive (false);
			digitalLock.GetComponent<BoxCollider2D> ().enabled=true;
			sparks.SetActive (false);
			FindObjectOfType<Inventory> ().removeActiveEntity ();
		}
	}

	public void scaleLetter ()
	{
		letterBig.SetActive (!letterBig.activeSelf);
	}
	
	private void Update () 
	{
	}
}
