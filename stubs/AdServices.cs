// Stand-ins for the ad services: no ad is fetched or shown, and no page opens; each says in the log
// what the real service would do.
using UnityEngine;

// The more-apps icon and its interstitial ad.
public class ButtonIconScript : MonoBehaviour {
	public static bool interstitialAdsShowing = false;
	public ParentalGateScript parentalGate;

	void Start () {
		interstitialAdsShowing = true;
		Debug.Log ("Interstitial ad shows");
	}

	public void InterstialAdClickedOrClosed (bool clicked) {
		interstitialAdsShowing = false;
		if (clicked) {
			parentalGate.gameObject.SetActive (true);
			parentalGate.Question ();
			// Question clears the flag, so it is set after.
			parentalGate.interstitialAdsClicked = true;
		}
	}
}

public class XmlDownloaderUnityScript : MonoBehaviour {
	public static XmlDownloaderUnityScript instance;

	void Awake () {
		instance = this;
	}

	public void AdClickedOrCloseBtnClicked (bool clicked) {
		Debug.Log (clicked ? "Ad clicked: its page opens" : "Ad closed");
	}
}

public class BannerAdsScript : MonoBehaviour {
	public void DisplayBannerAds () {
		Debug.Log ("Banner ad shows");
	}
}
