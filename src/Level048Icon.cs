using UnityEngine;

public class Level048Icon : MonoBehaviour 
{
	public Color trueColor;
	private Level048Controller controller;

	public bool isTrueColor;
	private int colorNumber;
	// Use this for initialization
	void Start () 
	{
		controller = FindObjectOfType<Level048Controller> ();
		// The drawn entry is removed from the shared pool, so no two icons start with the same
		// pool entry.
		colorNumber = Random.Range (0, controller.arrStartColors.Count);

		gameObject.GetComponent<SpriteRenderer> ().color = (Color)controller.arrStartColors [colorNumber];
		controller.arrStartColors.RemoveAt (colorNumber);
		print (trueColor + " " + colorNumber +"  "+ gameObject.name);
		// An icon can start already matched.
		if (trueColor.Equals (gameObject.GetComponent<SpriteRenderer> ().color)) 
		{
			isTrueColor = true;
		}
	}

	private void OnTouchDown(Vector2 pos)
	{
		controller.clickAudio.Play ();
		// Each tap steps to the next color of arrColors, wrapping from the last index back to 0,
		// then asks the controller to check.
		colorNumber++;
		if (colorNumber == controller.arrColors.Length) 
		{
			colorNumber = 0;
		}
		gameObject.GetComponent<SpriteRenderer> ().color = controller.arrColors[colorNumber];
		if (trueColor == controller.arrColors [colorNumber]) 
		{
			isTrueColor = true;
		}
		else 
		{
			isTrueColor = false;
		}
		controller.checkFinish ();
	}

	private void OnTouchUp()
	{
		
	}

	// Update is called once per frame
	void Update () 
	{
		
	}
}
