/*
 * Asks AdsManager to hide AdMob ads on start and again about every two seconds.
 */
using UnityEngine;

public class HideAdmobAds : MonoBehaviour {
	
	float currentTime;
	float maxTime = 2;
		
	void Start () {
		AdsManager.Instance.hideAdmobAds ();
	}

	void Update () {
		currentTime += Time.deltaTime;
		if (currentTime > maxTime) {
			currentTime = 0;
			AdsManager.Instance.hideAdmobAds ();
		}
	}
}
