// Stands in for the BurstlyAds advert plug-in: no adverts, it remembers placements and answers with callbacks a frame later.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// cacheAd queues a "name|64" message that marks the name cached when delivered, so isAdCached is
/// false until then. showAd then uses up that mark and queues "|1" and "|2" for an interstitial,
/// while a banner only sets the in-view flag.
/// </summary>
public static class BurstlyAds {
	static string receiver;
	static Dictionary<string, bool> isBanner = new Dictionary<string, bool>();
	static HashSet<string> cached = new HashSet<string>();
	static bool bannerInView;
	static List<string> queue = new List<string>(), ready = new List<string>();
	static GameObject dispatcher;

	public static void setCallbackGameObjectName(string name) { receiver = name; }
	public static void createInterstitialPlacement(string name, string appId, string zoneId) { isBanner[name] = false; }
	public static void createBannerPlacement(string name, string appId, string zoneId, float x, float y, float width, float height) { isBanner[name] = true; }
	public static void cacheAd(string name) { Callback(name + "|64"); }
	public static bool isAdCached(string name) { return cached.Contains(name); }
	public static void addBannerToView(string name) { bannerInView = true; }
	public static void removeBannerFromView(string name) { bannerInView = false; }
	public static bool isBannerInView() { return bannerInView; }

	public static void showAd(string name) {
		bool banner;
		if (isBanner.TryGetValue(name, out banner) && banner) {
			bannerInView = true;
			Debug.Log("BurstlyAds: banner shown");
		} else if (cached.Remove(name)) {
			Debug.Log("BurstlyAds: showing " + name);
			Callback(name + "|1");
			Callback(name + "|2");
		} else Debug.Log("BurstlyAds: nothing cached for " + name);
	}

	static void Callback(string message) {
		if (!dispatcher) {
			dispatcher = new GameObject("BurstlyAds");
			GameObject.DontDestroyOnLoad(dispatcher);
			dispatcher.AddComponent<Dispatcher>();
		}
		queue.Add(message);
	}

	// Sends in Update what was queued up to the last frame's LateUpdate, so a callback never comes within the call's own frame.
	class Dispatcher : MonoBehaviour {
		void Update() {
			foreach (string m in ready) {
				if (m.EndsWith("|64")) cached.Add(m.Substring(0, m.Length - 3));
				GameObject go = receiver == null ? null : GameObject.Find(receiver);
				if (go) go.SendMessage("BurstlyCallback", m);
			}
			ready.Clear();
		}

		void LateUpdate() {
			ready.AddRange(queue);
			queue.Clear();
		}
	}
}
