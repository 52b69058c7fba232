// A plain stand-in for the ad service: no ad network is linked, so it only keeps whether the banner
// shows.
using UnityEngine;

/// <summary>
/// Shows and hides the banner.
/// </summary>
public class AdsManager : MonoBehaviour {
	public static AdsManager Instance;

	public bool isBannerShown { get; private set; }

	void Awake () {
		Instance = this;
	}

	public void showAdmobAds () {
		isBannerShown = true;
	}

	public void hideAdmobAds () {
		isBannerShown = false;
	}
}
