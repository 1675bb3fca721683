// Plain stand-in of the AdMob ad plug-in: each call is printed, no ad is loaded or shown.
using System;

public class AdmobAd {
	public const int BANNER = 0;
	public const int BANNER_HORIZONTAL_CENTER = 1;
	static AdmobAd instance;

	public static AdmobAd Instance () {
		if (instance == null) {
			instance = new AdmobAd ();
		}
		return instance;
	}

	void call (string what) {
		Console.WriteLine ("AdmobAd." + what);
	}

	public void LoadBannerAd (int adType, int position) { call ("LoadBannerAd"); }
	public void LoadBannerAd (int adType, int position, bool hide) { call ("LoadBannerAd"); }
	public void LoadInterstitialAd (bool autoShow) { call ("LoadInterstitialAd"); }
	public void ShowInterstitialAd () { call ("ShowInterstitialAd"); }
	public void ShowBannerAd () { call ("ShowBannerAd"); }
	public void HideBannerAd () { call ("HideBannerAd"); }
	public void RefreshBannerAd () { call ("RefreshBannerAd"); }
	public void DestroyBannerAd () { call ("DestroyBannerAd"); }
}
