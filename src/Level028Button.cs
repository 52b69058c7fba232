/*
 * Toggleable number tile for Level028Controller. Its number comes from its child Canvas/Text, and
 * each touch flips isEnable, tweens the tile's color and asks the controller to recompute every
 * sum.
 */
using UnityEngine;

public class Level028Button : MonoBehaviour {

    Level028Controller controller;
    public int chislo;
    public bool isEnable = true;

	// Use this for initialization
	void Start () {
        controller = FindObjectOfType<Level028Controller>();
        // int.Parse throws a FormatException if the text is not a plain integer.
        chislo = int.Parse(gameObject.transform.Find("Canvas").gameObject.transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text);
	}

    public void setEnable() {
        if (isEnable)
            TweenColor.Begin(gameObject, 0.2f, new Color32(84,74,51,110));
        else
            TweenColor.Begin(gameObject, 0.2f, new Color32(255, 174, 0, 255));

        // Flipped before checkFinish, which counts only enabled tiles.
        isEnable = !isEnable;
        controller.checkFinish();
    }

    private void OnTouchUp()
    {
        setEnable();
        controller.clickAudio.Play();
    }

    public void setFinished() {
        TweenColor.Begin(gameObject, 0.2f, Color.green);
    }

    public void unFinished() {
        TweenColor.Begin(gameObject, 0.2f, Color.white);
    }

    // Update is called once per frame
    void Update () {
		
	}
}
