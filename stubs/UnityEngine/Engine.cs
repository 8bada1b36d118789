// Stands in for UnityEngine's player loop, time, input, screen and application; Engine is the driver the example and tests use.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public static class Engine {
		public static float frameTime = 0.02f;
		public static bool quit;
		internal static List<(string name, Action build)> scenes = new List<(string name, Action build)>();
		internal static List<(MonoBehaviour b, string m, float t)> invokes = new List<(MonoBehaviour b, string m, float t)>();
		static float fixedTime;

		public static void AddScene(string name, Action build) { scenes.Add((name, build)); }

		public static void Run(float seconds) {
			for (int i = Math.Max(1, (int)Math.Ceiling(seconds / frameTime - 1e-3)); i > 0; i--) Step();
		}

		static MonoBehaviour[] Behaviours() { return Object.all.OfType<MonoBehaviour>().ToArray(); }

		static void Each(string message) {
			foreach (MonoBehaviour b in Behaviours()) if (b.Runs) Messages.Call(b, message, null);
		}

		public static void Step() {
			Time.deltaTime = frameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			if (Application.pending >= 0) Load();
			// Awake waits here for the next Step, and the loop repeats so that behaviours created
			// during an Awake are also awoken this frame; Unity instead calls Awake at once,
			// inside Instantiate or AddComponent on an active object.
			for (bool again = true; again;) {
				again = false;
				foreach (MonoBehaviour b in Behaviours())
					if (!b.awoken && b && b.gameObject.activeInHierarchy) {
						again = b.awoken = true;
						Messages.Call(b, "Awake", null);
						b.Refresh();
					}
			}
			foreach (MonoBehaviour b in Behaviours())
				if (b.awoken && !b.started && b && b.enabled && b.gameObject.activeInHierarchy) {
					b.started = true;
					Messages.Call(b, "Start", null);
				}
			for (fixedTime += Time.deltaTime; fixedTime >= Time.fixedDeltaTime - 1e-5f; fixedTime -= Time.fixedDeltaTime) {
				Each("FixedUpdate");
				Physics.Simulate();
			}
			Each("Update");
			foreach (var i in invokes.Where(i => i.t <= Time.time).OrderBy(i => i.t).ToList())
				if (invokes.Remove(i) && i.b && !Messages.Call(i.b, i.m, null))
					Debug.LogError("Trying to Invoke method: " + i.b.GetType().Name + "." + i.m + " couldn't be called.");
			Each("LateUpdate");
			Input.Clear();
		}

		static void Load() {
			int level = Application.pending;
			Application.pending = -1;
			foreach (GameObject g in Object.all.OfType<GameObject>().ToArray()) if (!g.transform.parent && !g.keep) Object.Destroy(g);
			Application.loadedLevel = level;
			Application.loadedLevelName = scenes[level].name;
			if (Application.async != null) Application.async.isDone = true;
			Application.async = null;
			scenes[level].build();
		}
	}

	public static class Time {
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float fixedDeltaTime = 0.02f;
		public static float timeScale = 1;
	}

	public enum KeyCode { Escape = 27 }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch {
		public int fingerId;
		public Vector2 position, deltaPosition;
		public TouchPhase phase;
	}

	// Input lasts one frame; the mouse follows the first touch, as on a phone.
	public static class Input {
		static Touch[] current = new Touch[0];
		static List<KeyCode> keys = new List<KeyCode>();
		public static bool multiTouchEnabled = true;
		public static Vector3 mousePosition { get; private set; }
		public static int touchCount { get { return current.Length; } }
		public static Touch[] touches { get { return (Touch[])current.Clone(); } }
		public static Touch GetTouch(int index) { return current[index]; }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
		public static void PressKey(KeyCode key) { keys.Add(key); }

		public static void SetTouches(params Touch[] touches) {
			current = touches;
			if (touches.Length > 0) mousePosition = touches[0].position;
		}

		internal static void Clear() {
			current = new Touch[0];
			keys.Clear();
		}
	}

	public static class Screen {
		/// <summary>
		/// These are plain writable fields with a fixed 800 by 480 default, while Unity's
		/// Screen.width and height are read-only and come from the actual display.
		/// </summary>
		public static int width = 800, height = 480, sleepTimeout;
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	public enum RuntimePlatform { LinuxPlayer, Android }

	public class AsyncOperation {
		public bool isDone { get; internal set; }
	}

	// Loads happen at the start of the next frame.
	public static class Application {
		internal static int pending = -1;
		internal static AsyncOperation async;
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }
		/// <summary>
		/// The platform is always LinuxPlayer in this stub, so Android-only paths never run; Unity
		/// reports the platform the player really runs on.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
		public static int targetFrameRate;

		public static void LoadLevel(int index) {
			if (index >= 0 && index < Engine.scenes.Count) pending = index;
			else Debug.LogError("Level " + index + " couldn't be loaded because it has not been added to the build settings.");
		}

		public static void LoadLevel(string name) {
			int i = Engine.scenes.FindIndex(s => s.name == name);
			if (i >= 0) pending = i;
			else Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
		}

		public static AsyncOperation LoadLevelAsync(string name) {
			LoadLevel(name);
			return async = new AsyncOperation();
		}

		public static void Quit() {
			PlayerPrefs.Save();
			Engine.quit = true;
		}
	}
}
