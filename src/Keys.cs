/// <summary>
/// Holds fixed configuration strings as static read-only fields: a store page link, an in-app
/// purchase product identifier with its public key, and ad zone identifiers for a banner and
/// several fullscreen slots. Every value is static and read through the class name, so the empty
/// public constructor holds no state.
/// </summary>
public class Keys {
	public Keys () {}
    public static readonly string appID = "YOUR_APP_ID";
    public static readonly string GoogleUrl = "https://play.google.com/store/apps/details?id=com.zensazo_entertainment.soccerplus";
    /// <summary>
    /// The product identifier uses the app package name from the store link as its prefix.
    /// </summary>
    public static readonly string sku = "com.zensazo_entertainment.soccerplus.disableads";
    public static readonly string androidIABkey = "YOUR_ANDROID_IAB_PUBLIC_KEY";
    /// <summary>
    /// Each zone ID field is followed by the placement name it goes with, so keep each pair
    /// together when adding or renaming a slot.
    /// </summary>
    public static readonly string zoneIDBanner = "YOUR_BANNER_ZONE_ID";
    public static readonly string placementNameBanner = "banner";
    public static readonly string zoneIDFullscreenMenu = "YOUR_FULLSCREEN_MENU_ZONE_ID";
    public static readonly string placementNameFullscreenMenu = "fullscreen_menu";
    public static readonly string zoneIDFullscreenEntry = "YOUR_FULLSCREEN_ENTRY_ZONE_ID";
    public static readonly string placementNameFullscreenEntry = "fullscreen_entry";
    public static readonly string zoneIDFullscreenRotation = "YOUR_FULLSCREEN_ROTATION_ZONE_ID";
    public static readonly string placementNameFullscreenRotation = "fullscreen_rotation";
    public static readonly string zoneIDFullscreenRotation4 = "YOUR_FULLSCREEN_ROTATION4_ZONE_ID";
    public static readonly string placementNameFullscreenRotation4 = "fullscreen_rotationx4";
    public static readonly string zoneIDFullscreenExit = "YOUR_FULLSCREEN_EXIT_ZONE_ID";
    public static readonly string placementNameFullscreenExit = "fullscreen_exit";
    public static readonly string GoogleAnalyticsTrackerID = string.Empty;
}
