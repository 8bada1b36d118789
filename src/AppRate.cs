/*
 * Counts app launches in PlayerPrefs under numberLaunch and records in isRated whether the user
 * answered the rating prompt. Init must run once per launch to advance the count; Load only reads
 * it.
 */
using UnityEngine;

//This is an example script to promopt users to rate your app.
//Atach this script to empty gameobject

public class AppRate : MonoBehaviour
{
	static bool initialized = false;

	static int numberLaunch = 0;
	
	
	public static void Init()
	{
		// A missing key reads as 0, so the first launch stores 1.
		numberLaunch = PlayerPrefs.GetInt("numberLaunch", 0);
		
		numberLaunch += 1;
		Debug.Log("Appirater: " + numberLaunch); 
		PlayerPrefs.SetInt("numberLaunch",numberLaunch);
		PlayerPrefs.Save();
	}
	
	public static void Load()
	{		
		// Both branches below log the same line, so any count of 3 or more reaches it.
		numberLaunch = PlayerPrefs.GetInt("numberLaunch", 1);
		//I will promopt user to rate my app in the third launch
		if (numberLaunch == 3)
		{
			Debug.Log("#### Appirater enable.");
		}
		else if (numberLaunch > 3 )
		{
			Debug.Log("#### Appirater enable.");
		}	


		
	}

	public void UserWillRateApp()
	{
		PlayerPrefs.SetString("isRated", "true");
		PlayerPrefs.Save();
		Debug.Log("#### User rated application.");		
	}

	public void UserDontRateApp()
	{
		// Declining also stores isRated as true, the same as rating; skipping stores nothing.
		PlayerPrefs.SetString("isRated", "true");
		PlayerPrefs.Save();
		Debug.Log("#### User dont rated application.");		
	}

	public void UserSkipRateApp()
	{
		Debug.Log("#### User skip rate application.");
	}

}
