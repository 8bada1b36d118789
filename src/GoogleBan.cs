/*
 * Sets up a banner ad through a Java class on Android and forwards hide and show calls to it.
 * Setup runs only once, on the first call made on Android. On other platforms the class stays
 * null, so hide and show do nothing.
 */
using UnityEngine;

public class GoogleBan {
	static AndroidJavaClass adMobJavaClass;
	static string PUBLIC_ID = "YOUR_ADMOB_PUBLISHER_ID";
	static bool notInitialized = true;
	static bool showBannerAtStart = true;
	
	public static void initMePlease() {
		if(Application.platform == RuntimePlatform.Android && notInitialized) {
			adMobJavaClass = new AndroidJavaClass("com.seldetix.soccer.AdMobUnityActivity");
			adMobJavaClass.CallStatic("setupAdsStatic", PUBLIC_ID, showBannerAtStart);
			notInitialized = false;
		}
	}
	
	public static void hideBanner() {
		initMePlease();
		if(adMobJavaClass != null)
			adMobJavaClass.CallStatic("hideAd");
	}
	
	public static void showBanner() {
		initMePlease();
		if(adMobJavaClass != null)
			adMobJavaClass.CallStatic("showAd");
	}
}
