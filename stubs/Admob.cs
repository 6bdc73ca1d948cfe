// Stand-in for the AdMob ad service: no ad is ever loaded; each call only says what the service would do.
using UnityEngine;

public class Admob {
	public static bool admobBannerHidden;
	public static object interstitial;

	public static void hideBanner() {
		Debug.Log("Admob: hide banner");
	}

	public static void showBanner() {
		Debug.Log("Admob: show banner");
	}

	public static void ShowInterstitial() {
		Debug.Log("Admob: show interstitial");
	}
}
