/*
 * Marks a circle as covered while any object whose name contains "line" overlaps its trigger. The
 * first such contact stores that line's name, plays the controller's magic sound and turns the
 * circle green. It turns pink again only when every overlapping line has left.
 * Level060Controller.checkFinish reads isCollised.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Level060Circles : MonoBehaviour {
	
	public string colObjName;
	public bool isCollised;
	public Sprite sprPink;
	public Sprite sprGreen;
	private Level060Controller controller;
	/// <summary>
	/// Holds every overlapping line, so one line leaving does not clear the state while another
	/// still overlaps.
	/// </summary>
	private List<GameObject> arrCollisedLines = new List<GameObject>();

	void Start () {
		controller = FindObjectOfType<Level060Controller> ();
	}

	void OnTriggerEnter2D(Collider2D col) {
		if (col.gameObject.name.Contains ("line")) {
			arrCollisedLines.Add (col.gameObject);
		}
		
		if (col.gameObject.name.Contains ("line") && !isCollised) {
			colObjName = col.gameObject.name;
			isCollised = true;
			controller.magicAudio.Play ();
			this.gameObject.GetComponent<SpriteRenderer> ().sprite = sprGreen;
		}
	}

	void OnTriggerExit2D(Collider2D col) {
		if (col.gameObject.name.Contains ("line")) {
			arrCollisedLines.Remove (col.gameObject);
			if (arrCollisedLines.Count == 0) {
				this.gameObject.GetComponent<SpriteRenderer> ().sprite = sprPink;
				isCollised = false;
				colObjName = string.Empty;
			}
		}
	}

	void Update () {
		
	}
}
