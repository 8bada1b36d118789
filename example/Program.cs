// The console program: starts the game at the splash scene and runs one command per input line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

namespace Example {
	public static class Program {
		public static void Main() {
			// Start runs before the loop, so the first command finds the main menu.
			Start();
			string line;
			while (!Engine.quit && (line = Console.ReadLine()) != null) Console.Write(Commands.Execute(line));
		}

		// The splash scene, then frames until the main menu is there and settled.
		public static void Start() {
			Scenes.Register();
			Application.LoadLevel(0);
			Engine.Run(1.5f);
		}
	}

	public static class Commands {
		public static string Execute(string line) {
			// Runs of spaces are ignored, and a blank line does nothing.
			string[] a = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (a.Length == 0) return "";
			switch (a[0]) {
			case "show": return Show();
			// The wait command returns here, so it skips the extra 1.5 seconds run at the end.
			case "wait": Engine.Run(F(a[1])); return "";
			case "key": Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), a[1])); Engine.Step(); break;
			case "tap":
				GameObject g = GameObject.Find(a[1]);
				// GameObject.Find returns only active objects.
				if (!g) return "no active object " + a[1] + "\n";
				// The object's world position is turned into screen pixels, and a tap is one Began
				// frame followed by one Ended frame.
				Vector3 p = ScreenPoint(g.transform.position);
				Touch(p.x, p.y, TouchPhase.Began);
				Touch(p.x, p.y, TouchPhase.Ended);
				break;
			case "swipe":
				// The arguments are x1 y1 x2 y2 duration. There are n = duration / frameTime
				// frames, at least 1, and n + 1 touches. For n = 4, f is 0, 0.25, 0.5, 0.75 and 1,
				// with the first touch Began and the last Ended.
				int n = Math.Max(1, (int)Math.Round(F(a[5]) / Engine.frameTime));
				for (int i = 0; i <= n; i++) {
					float f = (float)i / n;
					Touch(F(a[1]) + (F(a[3]) - F(a[1])) * f, F(a[2]) + (F(a[4]) - F(a[2])) * f, i == 0 ? TouchPhase.Began : i == n ? TouchPhase.Ended : TouchPhase.Moved);
				}
				break;
			default: return "unknown command: " + line + "\n";
			}
			Engine.Run(1.5f);
			return "";
		}

		// Texts of the visible TextMeshes, top to bottom then left to right.
		public static string Show() {
			var items = new List<KeyValuePair<Vector3, string>>();
			foreach (TextMesh t in (TextMesh[])UnityEngine.Object.FindObjectsOfType(typeof(TextMesh))) {
				Vector3 p;
				if (t.renderer.enabled && !string.IsNullOrEmpty(t.text) && Seen(t.transform.position, out p)) items.Add(new KeyValuePair<Vector3, string>(p, t.text));
			}
			var sb = new StringBuilder("[" + Application.loadedLevelName + "]\n");
			// Screen y grows upward, so negating it lists the top first. Rounding puts texts less
			// than half a pixel apart on one row.
			foreach (var i in items.OrderBy(i => -Math.Round(i.Key.y)).ThenBy(i => Math.Round(i.Key.x))) sb.Append(i.Value.Replace("\n", "\\n")).Append('\n');
			return sb.ToString();
		}

		static bool Seen(Vector3 w, out Vector3 p) {
			foreach (Camera c in (Camera[])UnityEngine.Object.FindObjectsOfType(typeof(Camera))) {
				// The result comes from the first enabled camera whose screen and clip range
				// contain the point.
				p = c.WorldToScreenPoint(w);
				if (c.enabled && p.x >= 0 && p.x <= Screen.width && p.y >= 0 && p.y <= Screen.height && p.z >= c.nearClipPlane && p.z <= c.farClipPlane) return true;
			}
			p = Vector3.zero;
			return false;
		}

		static Vector3 ScreenPoint(Vector3 w) {
			Vector3 p;
			// When no camera sees the point, Camera.main's projection is used instead.
			return Seen(w, out p) ? p : Camera.main.WorldToScreenPoint(w);
		}

		static void Touch(float x, float y, TouchPhase phase) {
			Touch t = new Touch();
			t.position = new Vector2(x, y);
			t.phase = phase;
			// Each touch is held for exactly one frame.
			Input.SetTouches(t);
			Engine.Step();
		}

		static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }
	}
}
