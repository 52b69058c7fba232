/*
 * Shows a digit while this trigger overlaps a collider whose name contains "stickCol". The label
 * takes the last character of that collider's name, the wave sprite is hidden and radio audio
 * plays. Leaving the collider brings the wave back and hides the digit.
 */
using UnityEngine;

public class Level007StickCol : MonoBehaviour
{
	public GameObject cifra;
	public GameObject wawe;
	public AudioSource audioRadio;

	private bool isCollision;
	private void Start ()
	{
	}

	private void OnTriggerEnter2D (Collider2D col)
	{
		
		if (col.gameObject.name.Contains ("stickCol")) {
			cifra.SetActive (true);
			print ("enter");
			cifra.GetComponent<UILabel> ().text = col.gameObject.name.Substring (col.gameObject.name.Length - 1, 1);
			wawe.GetComponent<SpriteRenderer> ().enabled = false;
			audioRadio.Play ();
		}
	}

	private void OnTriggerExit2D (Collider2D col)
	{
		if (col.gameObject.name.Contains ("stickCol")) {
			wawe.GetComponent<SpriteRenderer> ().enabled = true;
			cifra.SetActive (false);
			print ("enter");
		}
	}
	
	private void setNormalWawe ()
	{
		wawe.GetComponent<SpriteRenderer> ().enabled = true;
	}
    
	private void Update ()
	{
		
	}
}
