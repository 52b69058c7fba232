using UnityEngine;

public class Level092Controller : MonoBehaviour {

public GameObject dom1;
public GameObject dom2;
public GameObject dom3;

    // Use this for initialization
    void Start () {
		
	}

	public void onOpenDoor()
	{
		// Zero width with zero depth flattens each house sideways while keeping its height.
		TweenScale.Begin (dom1, 0.5f, new Vector3(0, 1, 0));
		TweenScale.Begin (dom2, 0.5f, new Vector3(0, 1, 0));
		TweenScale.Begin (dom3, 0.5f, new Vector3(0, 1, 0));
	}

	// Update is called once per frame
	void Update () {
		
	}
}
