// Stands in for UnityEngine's renderers, materials, text, camera, animation, sound, particles, saved prefs, resources and log.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace UnityEngine {
	public enum PrimitiveType { Sphere, Capsule, Cylinder, Cube, Plane, Quad }

	public class Renderer : Component {
		public bool enabled = true;
		Material m;
		internal bool owned;

		public Material sharedMaterial { get { return m; } set { m = value; owned = false; } }

		// The first use makes this renderer's own copy, as the engine does.
		public Material material {
			get {
				if (!owned) m = m == null ? new Material() : new Material(m);
				owned = true;
				return m;
			}
			set { sharedMaterial = value; }
		}
	}

	public class MeshRenderer : Renderer { }

	public class LineRenderer : Renderer {
		public bool useWorldSpace = true;
		/// <summary>
		/// These bodies are empty, so vertex count, positions and widths are dropped and nothing is
		/// drawn; Unity's LineRenderer keeps them and renders the line.
		/// </summary>
		public void SetVertexCount(int count) { }
		public void SetPosition(int index, Vector3 position) { }
		public void SetWidth(float start, float end) { }
	}

	public class Texture2D : Object { }

	public class Material : Object {
		public Color color = Color.white;
		public Texture2D mainTexture;
		public Material() { }

		public Material(Material source) {
			name = source.name;
			color = source.color;
			mainTexture = source.mainTexture;
		}

		/// <summary>
		/// The property setters are empty, so values set by name are not stored, unlike Unity's
		/// Material, which keeps them for its shader.
		/// </summary>
		public void SetFloat(string property, float value) { }
		public void SetColor(string property, Color value) { }
		public void SetTextureOffset(string property, Vector2 offset) { }
		public void SetTextureScale(string property, Vector2 scale) { }
	}

	public class TextMesh : Component {
		public string text;
	}

	public class Camera : Behaviour {
		public float orthographicSize = 5, nearClipPlane = 0.3f, farClipPlane = 1000;
		public bool isOrthoGraphic;

		/// <summary>
		/// This returns the first enabled camera on an active object, whereas Unity's Camera.main
		/// returns an enabled camera tagged MainCamera.
		/// </summary>
		public static Camera main { get { return (Camera)Array.Find(FindObjectsOfType(typeof(Camera)), c => ((Camera)c).enabled); } }

		// Screen pixels to the camera plane: the screen's half height spans orthographicSize.
		public Ray ScreenPointToRay(Vector3 p) {
			// The mapping is always orthographic, even when isOrthoGraphic is false; for such a
			// camera Unity casts a perspective ray through the field of view.
			float k = orthographicSize * 2 / Screen.height;
			Vector3 l = new Vector3((p.x - Screen.width / 2f) * k, (p.y - Screen.height / 2f) * k, 0);
			return new Ray(transform.position + transform.rotation * l, transform.forward);
		}

		public Vector3 WorldToScreenPoint(Vector3 p) {
			Vector3 l = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			float k = Screen.height / (orthographicSize * 2);
			return new Vector3(l.x * k + Screen.width / 2f, l.y * k + Screen.height / 2f, l.z);
		}
	}

	public class AnimationClip : Object {
		public float length;
	}

	public class AnimationState {
		public float speed = 1;
		internal AnimationClip clip;
		public float length { get { return clip.length; } }
	}

	// Remembers the playing clip only; nothing moves.
	public class Animation : Behaviour {
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string playing;

		public AnimationState this[string name] { get { AnimationState s; states.TryGetValue(name, out s); return s; } }
		public AnimationClip GetClip(string name) { return this[name]?.clip; }
		public void AddClip(AnimationClip clip, string name) { states[name] = new AnimationState { clip = clip }; }
		public bool IsPlaying(string name) { return playing == name; }
		public void Stop() { playing = null; }
		public void CrossFade(string name, float fadeLength) { Play(name); }
		public void PlayQueued(string name) { if (Has(name) && playing == null) playing = name; }

		public bool Play(string name) {
			if (!Has(name)) return false;
			playing = name;
			return true;
		}

		bool Has(string name) {
			if (states.ContainsKey(name)) return true;
			Debug.LogError("The animation state " + name + " could not be played because it couldn't be found!");
			return false;
		}
	}

	public class AudioSource : Behaviour {
		/// <summary>
		/// Plays no sound, unlike Unity's AudioSource.
		/// </summary>
		public void Play() { }
	}

	public class ParticleSystem : Component {
		public void Play() { }
		public void Stop() { }
	}

	// Kept in a file: one "key<TAB>type<TAB>value" line each, with backslash escapes.
	public static class PlayerPrefs {
		static string file = "playerprefs.txt";
		static Dictionary<string, object> data;

		public static string path { get { return file; } set { file = value; data = null; } }

		static Dictionary<string, object> D {
			get {
				if (data != null) return data;
				data = new Dictionary<string, object>();
				if (File.Exists(file))
					foreach (string[] f in File.ReadAllLines(file).Select(l => l.Split('\t')).Where(f => f.Length == 3))
						data[Unescape(f[0])] = f[1] == "i" ? (object)int.Parse(f[2]) : Unescape(f[2]);
				return data;
			}
		}

		public static int GetInt(string key, int defaultValue = 0) { object v; return D.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { object v; return D.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
		public static void SetInt(string key, int value) { D[key] = value; }
		public static void SetString(string key, string value) { D[key] = value; }
		public static void DeleteKey(string key) { D.Remove(key); }
		public static void Save() { File.WriteAllLines(file, D.Select(e => Escape(e.Key) + (e.Value is int ? "\ti\t" : "\ts\t") + Escape(e.Value.ToString()))); }

		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\n", "\\n").Replace("\t", "\\t").Replace("\r", "\\r"); }
		static string Unescape(string s) { return Regex.Replace(s, @"\\(.)", m => m.Groups[1].Value == "n" ? "\n" : m.Groups[1].Value == "t" ? "\t" : m.Groups[1].Value == "r" ? "\r" : m.Groups[1].Value); }
	}

	// Placeholders: "<path>.mat" loads as a Material, "<path>.png" as a Texture2D; each asset is loaded once.
	public static class Resources {
		public static string root = FindRoot(AppContext.BaseDirectory);
		static Dictionary<string, Object> assets = new Dictionary<string, Object>();

		static string FindRoot(string dir) {
			for (; dir != null; dir = Path.GetDirectoryName(dir))
				if (Directory.Exists(Path.Combine(dir, "Resources"))) return Path.Combine(dir, "Resources");
			return "Resources";
		}

		public static Object Load(string path) { return Load(path, typeof(Object)); }

		public static Object Load(string path, Type type) {
			foreach (Type t in new[] { typeof(Material), typeof(Texture2D) }) {
				string f = Path.Combine(root, path + (t == typeof(Material) ? ".mat" : ".png"));
				Object o;
				if (!type.IsAssignableFrom(t) || !File.Exists(f)) continue;
				if (!assets.TryGetValue(f, out o)) {
					assets[f] = o = (Object)Activator.CreateInstance(t);
					o.name = Path.GetFileName(path);
				}
				return o;
			}
			return null;
		}
	}

	public static class Debug {
		public static TextWriter output = Console.Error;
		/// <summary>
		/// This is fixed at false, whereas in Unity it is true in the editor and in development
		/// builds.
		/// </summary>
		public static bool isDebugBuild { get { return false; } }
		public static void Log(object message) { output.WriteLine(message); }
		public static void LogWarning(object message) { output.WriteLine("Warning: " + message); }
		public static void LogError(object message) { output.WriteLine("Error: " + message); }
	}

	// Android only; never reached here.
	public class AndroidJavaClass {
		public AndroidJavaClass(string className) { }
		public void CallStatic(string method, params object[] args) { }
	}
}
