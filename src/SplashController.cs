/*
 * Persists across scene loads as the receiver of advert callbacks. Awake registers this object's
 * name with Burstly and runs Global.Init. Start requests the entry full-screen advert and the
 * banner, then loads levelToLoad. BurstlyCallback splits each message on '|' into a placement name
 * and a numeric code, and acts on codes 1, 2 and 64.
 */
using UnityEngine;
using System;

public class SplashController : MonoBehaviour 
{
	public string levelToLoad;

	void Awake()
	{
		// The object must outlive the splash scene, because Start replaces that scene at once and
		// callbacks still need this receiver afterwards.
		DontDestroyOnLoad(gameObject);
		Debug.Log("Awake SplashController");
		BurstlyAds.setCallbackGameObjectName(gameObject.name);
		Global.Init();
	}

	// Use this for initialization
	void Start () 
	{
		AdsHandler.Display(Keys.placementNameFullscreenEntry);
		Debug.Log("Global Entry");
		AdsHandler.DisplayWithoutRotation(Keys.placementNameBanner, true);

		Application.LoadLevel(levelToLoad);
	}
	
	void BurstlyCallback(string message)
	{
		
		string[] splitedData = message.Split(new char[] { '|' });
		
		// The code stays -1 when the message has no second field or that field is not a number, so
		// none of the branches below run. For example, "fullscreen_menu|2" gives code 2.
		int code = -1;
		
		try
		{
			code = int.Parse(splitedData[1]);
		}
		catch
		{
			Debug.LogWarning("Code = -1, ad issue");
		}
		
		Debug.Log("Code: " + code);
		Debug.Log("splitedData: " + splitedData[0]);
		if(code == 1)
		{
			if(splitedData[0].Equals("fullscreen_entry"))
			{
				Global.entry = false;	
				Debug.Log("Entry Ad is Showed");
			}
			
			if(splitedData[0].Equals("fullscreen_menu"))
			{
				AdsHandler.ResetRotation();
				Debug.Log("Menu Ad is Showed");
			}
		}
		else if(code == 2)
		{
			if(splitedData[0].Equals("fullscreen_menu"))
			{
				AdsHandler.CacheAd(Keys.placementNameFullscreenMenu);
				AdsHandler.DisplayWithRotation(Keys.placementNameFullscreenRotation, Keys.placementNameFullscreenRotation4);
				
				Debug.Log("Global Rotation adv");
			}	
		}
		else if(code == 64)
		{
			switch (splitedData[0]) {
			case "fullscreen_entry":
				Debug.Log("Full_Screen_Entry Cached ");
				// Global.entry is also cleared by a code-1 entry callback, so a cached entry
				// advert is displayed at most once for each time the flag is set.
				if (Global.entry) {
					Debug.Log("Global Entry Cached go Display");
					Global.entry = false;
					AdsHandler.DisplayWithoutRotation (Keys.placementNameFullscreenEntry, false);
				} else {
					Debug.Log("Global Entry = false");
				}
				break;
			case "fullscreen_menu":
				Debug.Log("Full_Screen_Menu Cached ");
				break;
			case "fullscreen_exit":
				Debug.Log("Full_Screen_Exit Cached ");
				break;
			case "fullscreen_rotation":
				Debug.Log("Full_Screen_Rotation_x3 Cached ");
				break;
			case "fullscreen_rotationx4":
				Debug.Log("Full_Screen_Rotation_x4 Cached ");
				break;
			}
		}

	}


}
