/*
 * Shows one tile of the merge board: a label with the number and a square that is hidden at zero,
 * scaled in by a tween and tinted from the controller's palette. setValue is the only path that
 * changes value, and it passes each new value to the controller's checkFinish, so setController
 * must be called first.
 */
using UnityEngine;

public class CellLevel100 : MonoBehaviour {
	
	public GameObject square;
	private Level100Controller controller;
	public UILabel label;
	public int value;
	
	void Start () {
		if (value == 0) {
			square.SetActive (false);
		}
	}

	public void setValue(int val, int anim){
		label.text = "" + val;
		// Font shrinks as the number grows: 50 below 100, 40 below 1000, 35 above 1000.
		if (val < 100) {
			label.fontSize = 50;
		} else
		if (val < 1000) {
			label.fontSize = 40;
		} else
		if (val > 1000) {
			label.fontSize = 35;
		}
		
		if (val > 0) {
			square.SetActive (true);
			if (anim == 0) {
				square.transform.localScale = new Vector3 (1, 1, 1);
				TweenScale.Begin (square, 0, new Vector3 (1, 1, 1));
			}
			// Mode 1 pops down from 1.2x, mode 2 grows from 0.5x, both over 0.2 s; mode 0 snaps to
			// full size.
			if (anim == 1) {
				square.transform.localScale = new Vector3 (1.2f, 1.2f, 1);
				TweenScale.Begin (square, 0.2f, new Vector3 (1, 1, 1));
			}else
			if (anim == 2) {
				square.transform.localScale = new Vector3 (0.5f, 0.5f, 1);
				TweenScale.Begin (square, 0.2f, new Vector3 (1, 1, 1));
			}
		} else {
			square.SetActive(false);
		}

		

		// Powers of two from 2 to 2048 pick arrColor entries 0 to 10; other values keep the
		// current tint.
		if (val == 2) {
			TweenColor.Begin(square.gameObject, 0, controller.arrColor[0]);
		}
		if (val == 4) {
			TweenColor.Begin(square.gameObject, 0, controller.arrColor[1]);
		}
		if (val == 8) {
			TweenColor.Begin(square.gameObject, 0, controller.arrColor[2]);
		}
		if (val == 16) {
			TweenColor.Begin(square.gameObject, 0, controller.arrColor[3]);
		}
		if (val == 32) {
			TweenColor.Begin(square.gameObject, 0, controller.arrColor[4]);
		}
		if (val == 64) {
			TweenColor.Begin(square.gameObject, 0, controller.arrColor[5]);
		}
		if (val == 128) {
			TweenColor.Begin(square.gameObject, 0, controller.arrColor[6]);
		}
		if (val == 256) {
			TweenColor.Begin(square.gameObject, 0, controller.arrColor[7]);
		}
		if (val == 512) {
			TweenColor.Begin(square.gameObject, 0, controller.arrColor[8]);
		}
		if (val == 1024) {
			TweenColor.Begin(square.gameObject, 0, controller.arrColor[9]);
		}
		if (val == 2048) {
			TweenColor.Begin(square.gameObject, 0, controller.arrColor[10]);
		}

		value = val;
		controller.checkFinish (value);
	}

	public void setController(Level100Controller levelController){
		controller = levelController;
	}
	
	void Update () {
		
	}
}
