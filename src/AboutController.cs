/*
 * On wake, passes the two rotation placement names from Keys to AdsHandler.DisplayWithRotation, so
 * opening this screen counts toward rotation ads.
 */
using UnityEngine;

public class AboutController : MonoBehaviour {
	
	// Use this for initialization
	void Awake () {
		AdsHandler.DisplayWithRotation(Keys.placementNameFullscreenRotation, Keys.placementNameFullscreenRotation4);
	}
}
