// Stands in for UnityEngine's object model: Object, GameObject, Component, Behaviour, MonoBehaviour, Transform and messages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		internal static List<Object> all = new List<Object>();
		string n;
		internal bool destroyed;

		public virtual string name { get { return n; } set { n = value; } }
		public static implicit operator bool(Object o) { return o != null && !o.destroyed; }
		static GameObject Owner(Object o) { return ((ObjectNode)o).go; }

		/// <summary>
		/// Destruction happens at once, including children and components, while Unity defers it to
		/// the end of the current frame; no OnDestroy message is sent here, only OnDisable through
		/// Refresh.
		/// </summary>
		public static void Destroy(Object o) {
			if (!o) return;
			o.destroyed = true;
			all.Remove(o);
			GameObject g = o as GameObject;
			if (g != null) {
				foreach (Transform t in g.transform) Destroy(t.gameObject);
				foreach (Component c in g.comps.ToArray()) Destroy(c);
				if (g.transform.parent) g.transform.parent.children.Remove(g.transform);
			} else if (o is Component) {
				Owner(o).comps.Remove((Component)o);
				(o as MonoBehaviour)?.Refresh();
			}
		}

		public static void DestroyImmediate(Object o) { Destroy(o); }
		public static void DontDestroyOnLoad(Object o) { Owner(o).keep = true; }

		public static Object[] FindObjectsOfType(Type t) {
			List<Object> l = all.FindAll(o => t.IsInstanceOfType(o) && Owner(o).activeInHierarchy);
			Object[] a = (Object[])Array.CreateInstance(t, l.Count);
			l.CopyTo(a);
			return a;
		}

		public static Object FindObjectOfType(Type t) { return FindObjectsOfType(t).FirstOrDefault(); }

		// Clones the object's whole GameObject; fields pointing inside the copied hierarchy point to the copies.
		public static Object Instantiate(Object o) {
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			Transform src = Owner(o).transform, t = Clone(src, null, map).transform;
			t.gameObject.name += "(Clone)";
			t.lp = src.position;
			t.lr = src.rotation;
			foreach (KeyValuePair<Object, Object> e in map.ToArray())
				if (e.Key is Component && !(e.Key is Transform)) Copy(e.Key, e.Value, map);
			return map[o];
		}

		static GameObject Clone(Transform s, Transform parent, Dictionary<Object, Object> map) {
			GameObject g = new GameObject(s.name) { layer = s.gameObject.layer, activeSelf = s.gameObject.activeSelf };
			Transform t = g.transform;
			map[s.gameObject] = g;
			map[s] = t;
			t.lp = s.lp;
			t.lr = s.lr;
			t.ls = s.ls;
			t.p = parent;
			if (parent) parent.children.Add(t);
			foreach (Component c in s.gameObject.comps) if (!(c is Transform)) map[c] = g.AddComponent(c.GetType());
			foreach (Transform c in s) Clone(c, t, map);
			return g;
		}

		static void Copy(Object s, Object d, Dictionary<Object, Object> map) {
			// Every instance field is copied, private and non-serialized ones included, walking up
			// to Component; Unity's Instantiate copies only serialized fields, so private state
			// set at runtime differs between the two.
			for (Type t = s.GetType(); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					object v = f.GetValue(s);
					Object o = v as Object, m;
					Object[] a = v as Object[];
					if (o != null && map.TryGetValue(o, out m)) v = m;
					else if (a != null) {
						a = (Object[])a.Clone();
						for (int i = 0; i < a.Length; i++) if (a[i] != null && map.TryGetValue(a[i], out m)) a[i] = m;
						v = a;
					}
					f.SetValue(d, v);
				}
			if (d is Renderer) ((Renderer)d).owned = false;
		}
	}

	// What GameObject and Component share: component look-up, shortcuts and messages.
	public abstract class ObjectNode : Object {
		internal GameObject go;
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.t; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		public Component GetComponent(Type t) { return go.comps.Find(t.IsInstanceOfType); }
		public Component GetComponent(string type) { return go.comps.Find(c => c.GetType().Name == type); }
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public T[] GetComponents<T>() where T : Component { return go.comps.OfType<T>().ToArray(); }
		public Component GetComponentInChildren(Type t) { return GetComponentsInChildren(t).FirstOrDefault(); }
		public T GetComponentInChildren<T>() where T : Component { return (T)GetComponentInChildren(typeof(T)); }
		public T[] GetComponentsInChildren<T>() where T : Component { return (T[])GetComponentsInChildren(typeof(T)); }

		public Component[] GetComponentsInChildren(Type t) {
			List<Component> l = go.Collect(new List<Component>(), t, false);
			Component[] a = (Component[])Array.CreateInstance(t, l.Count);
			l.CopyTo(a);
			return a;
		}

		public void SendMessage(string method, object value = null) {
			if (go.activeInHierarchy && !go.Send(method, value)) Debug.LogError("SendMessage " + method + " has no receiver!");
		}
	}

	public sealed class GameObject : ObjectNode {
		internal List<Component> comps = new List<Component>();
		internal Transform t;
		internal bool keep;
		public int layer;
		public bool activeSelf { get; internal set; } = true;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name) {
			this.name = name;
			go = this;
			all.Add(this);
			t = AddComponent<Transform>();
		}

		public bool activeInHierarchy { get { return activeSelf && (!t.parent || t.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value) {
			activeSelf = value;
			foreach (Component c in Collect(new List<Component>(), typeof(MonoBehaviour), true)) ((MonoBehaviour)c).Refresh();
		}

		public Component AddComponent(Type type) {
			Component c = (Component)Activator.CreateInstance(type, true);
			c.go = this;
			comps.Add(c);
			all.Add(c);
			return c;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		internal List<Component> Collect(List<Component> l, Type type, bool inactive) {
			l.AddRange(comps.Where(type.IsInstanceOfType));
			foreach (Transform c in t.children) if (inactive || c.gameObject.activeSelf) c.gameObject.Collect(l, type, inactive);
			return l;
		}

		internal bool Send(string method, object value) {
			bool any = false;
			foreach (Component c in comps.ToArray()) if (c is MonoBehaviour) any |= Messages.Call((MonoBehaviour)c, method, value);
			return any;
		}

		/// <summary>
		/// Only an exact name matches here; Unity's GameObject.Find also accepts a slash-separated
		/// path through the hierarchy.
		/// </summary>
		public static GameObject Find(string name) { return (GameObject)all.Find(o => o is GameObject && o.name == name && ((GameObject)o).activeInHierarchy); }

		/// <summary>
		/// Every primitive gets a BoxCollider and no MeshFilter; Unity adds a mesh and a collider
		/// that fits the shape, such as a SphereCollider for a sphere.
		/// </summary>
		public static GameObject CreatePrimitive(PrimitiveType type) {
			GameObject g = new GameObject(type.ToString());
			g.AddComponent<MeshRenderer>().sharedMaterial = new Material();
			g.AddComponent<BoxCollider>();
			return g;
		}
	}

	public class Component : ObjectNode {
		internal bool awoken, started, live;
		public override string name { get { return go.name; } set { go.name = value; } }
	}

	public class Behaviour : Component {
		bool on = true;
		public bool enabled { get { return on; } set { on = value; (this as MonoBehaviour)?.Refresh(); } }
	}

	public class MonoBehaviour : Behaviour {
		internal bool Runs { get { return started && !destroyed && enabled && go.activeInHierarchy; } }

		internal void Refresh() {
			bool v = awoken && !destroyed && enabled && go.activeInHierarchy;
			if (v != live) Messages.Call(this, (live = v) ? "OnEnable" : "OnDisable", null);
		}

		public void Invoke(string method, float time) { Engine.invokes.Add((this, method, Time.time + time)); }
		public void CancelInvoke(string method) { Engine.invokes.RemoveAll(i => i.b == this && i.m == method); }
	}

	// Messages by name, public or not, looked up once per type; a method without parameters takes any message.
	static class Messages {
		static Dictionary<(Type, string), MethodInfo[]> cache = new Dictionary<(Type, string), MethodInfo[]>();

		internal static bool Call(MonoBehaviour b, string name, object value) {
			MethodInfo[] ms;
			if (!cache.TryGetValue((b.GetType(), name), out ms)) {
				List<MethodInfo> l = new List<MethodInfo>();
				for (Type t = b.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
					l.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(m => m.Name == name));
				cache[(b.GetType(), name)] = ms = l.ToArray();
			}
			MethodInfo pick = null;
			foreach (MethodInfo m in ms) {
				ParameterInfo[] ps = m.GetParameters();
				if (ps.Length == 0 && pick == null) pick = m;
				else if (ps.Length == 1 && ps[0].ParameterType.IsInstanceOfType(value)) { pick = m; break; }
			}
			if (pick == null) return false;
			try {
				pick.Invoke(b, pick.GetParameters().Length == 0 ? null : new[] { value });
			} catch (TargetInvocationException e) {
				Debug.LogError(e.InnerException);
			}
			return true;
		}
	}

	public class Transform : Component, IEnumerable {
		internal Vector3 lp, ls = Vector3.one;
		internal Quaternion lr = Quaternion.identity;
		internal Transform p;
		internal List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get { return lp; } set { lp = value; } }
		public Quaternion localRotation { get { return lr; } set { lr = value; } }
		public Vector3 localScale { get { return ls; } set { ls = value; } }
		public Vector3 localEulerAngles { get { return lr.eulerAngles; } set { lr = Quaternion.Euler(value); } }
		public Vector3 position { get { return p ? p.TransformPoint(lp) : lp; } set { lp = p ? p.InverseTransformPoint(value) : value; } }
		public Quaternion rotation { get { return p ? p.rotation * lr : lr; } set { lr = p ? Quaternion.Inverse(p.rotation) * value : value; } }
		public Vector3 lossyScale { get { return p ? Vector3.Scale(p.lossyScale, ls) : ls; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		// Keeps the world position, rotation and scale, as the engine does.
		public Transform parent {
			get { return p; }
			set {
				Vector3 wp = position, s = lossyScale;
				Quaternion wr = rotation;
				if (p) p.children.Remove(this);
				p = value;
				if (p) p.children.Add(this);
				position = wp;
				rotation = wr;
				ls = p ? Div(s, p.lossyScale) : s;
			}
		}

		static Vector3 Div(Vector3 a, Vector3 b) { return new Vector3(a.x / b.x, a.y / b.y, a.z / b.z); }

		public Vector3 TransformPoint(Vector3 v) {
			v = lp + lr * Vector3.Scale(ls, v);
			return p ? p.TransformPoint(v) : v;
		}

		public Vector3 InverseTransformPoint(Vector3 v) {
			if (p) v = p.InverseTransformPoint(v);
			return Div(Quaternion.Inverse(lr) * (v - lp), ls);
		}

		public void LookAt(Transform target) { rotation = Quaternion.LookRotation(target.position - position); }
		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
	}
}
