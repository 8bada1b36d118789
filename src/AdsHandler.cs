/*
 * Wraps BurstlyAds so that every full-screen and banner display call is skipped once
 * Global.purchaseDone is set. Init must run first: it creates and pre-caches each interstitial
 * placement and shows the banner, once per run. DisplayWithRotation is called as screens open and
 * uses two shared static counters to show a rotation ad every third or fourth counted screen. The
 * other display methods show at once and request the next ad right after showing.
 */
using UnityEngine;
public static class AdsHandler
{
	/// <summary>
	/// Set only after all placements exist, so a call to Init while the purchase flag is set leaves
	/// it false.
	/// </summary>
	private static bool inited = false;
	/// <summary>
	/// x3ScreenCounter and x4ScreenCounter advance together in DisplayWithRotation, but each is
	/// cleared on its own when it triggers an ad.
	/// </summary>
	static int x3ScreenCounter = 0;
	static int x4ScreenCounter = 0;
	
	public static void Init()
	{
		if(!Global.purchaseDone)
		{
			if(!inited)
			{
				BurstlyAds.createInterstitialPlacement(Keys.placementNameFullscreenEntry, Keys.appID, Keys.zoneIDFullscreenEntry);
				BurstlyAds.cacheAd(Keys.placementNameFullscreenEntry);
				
				BurstlyAds.createInterstitialPlacement(Keys.placementNameFullscreenRotation, Keys.appID, Keys.zoneIDFullscreenRotation);
				BurstlyAds.cacheAd(Keys.placementNameFullscreenRotation);
				
				BurstlyAds.createInterstitialPlacement(Keys.placementNameFullscreenRotation4, Keys.appID, Keys.zoneIDFullscreenRotation4);
				BurstlyAds.cacheAd(Keys.placementNameFullscreenRotation4);
				
				BurstlyAds.createInterstitialPlacement(Keys.placementNameFullscreenMenu, Keys.appID, Keys.zoneIDFullscreenMenu);
				BurstlyAds.cacheAd(Keys.placementNameFullscreenMenu);
				
				BurstlyAds.createInterstitialPlacement(Keys.placementNameFullscreenExit, Keys.appID, Keys.zoneIDFullscreenExit);
				BurstlyAds.cacheAd(Keys.placementNameFullscreenExit);
				
				//******************BANNER HANDLER******************************
				BurstlyAds.createBannerPlacement(Keys.placementNameBanner, Keys.appID, Keys.zoneIDBanner, 0, 0, 0, 0);
				BurstlyAds.showAd(Keys.placementNameBanner);
				
				ResetScreenCounter();
				inited = true;
			}
		}
	}
	
	public static void CacheAd(string placementName)
	{
		if(Global.purchaseDone)
			return;
		// Requests a new ad only when none is cached for the placement.
		if(!BurstlyAds.isAdCached(placementName))
			BurstlyAds.cacheAd(placementName);
	}
	
	public static void CacheAndDisplayAd(string placementName)
	{
		if(Global.purchaseDone)
			return;

		// Shows the current ad first, then requests a fresh one for the next call.
		BurstlyAds.showAd(placementName);
		BurstlyAds.cacheAd(placementName);
	}
	
	public static void DisplayWithRotation(string placementName, string secondPlacementName)
	{	
		if(Global.purchaseDone)
			return;
		
		// These scenes never show a rotation ad but still advance both counters, so the next
		// counted screen can show at once; e.g. x3ScreenCounter at 2 plus one GameScene visit
		// gives 3, and the next screen makes it 4 and shows.
		if(Application.loadedLevelName == "CashShopScene" || Application.loadedLevelName == "GameScene")		 	
		{				
			x3ScreenCounter++;		
			x4ScreenCounter++;		
			return;
		}
			
		// The x3 branch shows the first placement and the x4 branch the second.
		if(placementName == Keys.placementNameFullscreenRotation && secondPlacementName == Keys.placementNameFullscreenRotation4)
		{			
			x3ScreenCounter++;
			
			// From zero, calls 1 and 2 raise both counters, and call 3 shows and clears
			// x3ScreenCounter. Calls 4 and 5 bring x3ScreenCounter back to 2 and push x4ScreenCounter
			// to 4, so call 5 shows too.
			if(x3ScreenCounter > 2)
			{
				Debug.Log("Rotation x3");
				BurstlyAds.showAd(placementName);
				x3ScreenCounter = 0;
				BurstlyAds.cacheAd(placementName);	
			}
			else		
			{			
				// x4ScreenCounter only advances on calls that did not show through the first
				// counter.
				x4ScreenCounter++;
				
				if(x4ScreenCounter > 3)
				{
					Debug.Log("Rotation x4");
					BurstlyAds.showAd(secondPlacementName);
					x4ScreenCounter = 0;
					BurstlyAds.cacheAd(secondPlacementName);
				}
			}
		}	
	}
	
	public static void Display(string placementName)
	{		
		if(Global.purchaseDone)
			return;
		Debug.Log("DisplayAd "  );
		BurstlyAds.showAd(placementName);
		BurstlyAds.cacheAd(placementName);
	}
	
	public static void DisplayWithoutRotation(string placementName, bool banner)
	{
		if(Global.purchaseDone)
			return;
		Debug.Log("Display Advertisment\n:" + placementName);
		BurstlyAds.showAd(placementName);
		// With the flag set, the placement is also added to the view as a banner after showing.
		if(banner)
		{
			BurstlyAds.addBannerToView(placementName);
			Debug.Log("Displaying Banner");
		}
		BurstlyAds.cacheAd(placementName);
	}
	
	static void ResetScreenCounter()
	{
		x3ScreenCounter = 0;
		x4ScreenCounter = 0;
	}
	
	/// <summary>
	/// Unlike the display methods, this and IsFullscreenCached run without checking
	/// Global.purchaseDone.
	/// </summary>
	public static void RemoveBannerFromView()
	{
		BurstlyAds.removeBannerFromView(Keys.placementNameBanner);
	}
	
	public static bool IsFullscreenCached(string placementName)
	{
		return BurstlyAds.isAdCached(placementName);
	}
	
	public static void ResetRotation()
	{
		x3ScreenCounter = 0;
		x4ScreenCounter = 0;
	}
}
