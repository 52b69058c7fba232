/*
 * Asks AdsManager to show AdMob ads once, when the component starts.
 */
using UnityEngine;

public class ShowAdmobAds : MonoBehaviour {
	
	void Start () {
		AdsManager.Instance.showAdmobAds ();
	}
}
