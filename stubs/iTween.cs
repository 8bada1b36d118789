// Stands in for the iTween plug-in: linear tweens in game time, written from the game's calls and iTween's public docs.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	/// <summary>
	/// Ease types are never read, so every tween here runs linearly, while iTween itself eases,
	/// with easeOutExpo by default.
	/// </summary>
	public enum EaseType { linear, easeOutSine, easeInOutSine, easeOutCubic, easeOutBack, easeInBack, easeOutElastic }
	public enum LoopType { none, loop, pingPong }

	string kind;
	int how;
	Hashtable args;
	float end, time;
	bool begun, paused;
	Vector3[] pts;
	Renderer[] rs;
	float[] a0, a1;

	public static Hashtable Hash(params object[] args) {
		Hashtable h = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	public static void MoveTo(GameObject go, Vector3 position, float time) { MoveTo(go, Hash("position", position, "time", time)); }
	public static void MoveTo(GameObject go, Hashtable args) { Add(go, "move", 0, args); }
	public static void MoveFrom(GameObject go, Hashtable args) { Add(go, "move", 1, args); }
	public static void MoveBy(GameObject go, Hashtable args) { Add(go, "move", 2, args); }
	public static void ScaleTo(GameObject go, Hashtable args) { Add(go, "scale", 0, args); }
	public static void ScaleFrom(GameObject go, Vector3 scale, float time) { ScaleFrom(go, Hash("scale", scale, "time", time)); }
	public static void ScaleFrom(GameObject go, Hashtable args) { Add(go, "scale", 1, args); }
	public static void ScaleBy(GameObject go, Hashtable args) { Add(go, "scale", 2, args); }
	public static void RotateBy(GameObject go, Vector3 amount, float time) { RotateBy(go, Hash("amount", amount, "time", time)); }
	public static void RotateBy(GameObject go, Hashtable args) { Add(go, "rotate", 2, args); }
	public static void FadeTo(GameObject go, float alpha, float time) { FadeTo(go, Hash("amount", alpha, "time", time)); }
	public static void FadeTo(GameObject go, Hashtable args) { Add(go, "color", 0, args); }
	public static void FadeFrom(GameObject go, float alpha, float time) { FadeFrom(go, Hash("amount", alpha, "time", time)); }
	public static void FadeFrom(GameObject go, Hashtable args) { Add(go, "color", 1, args); }
	/// <summary>
	/// Only alpha is tweened, taken from "amount" or "a", and a "color" argument is ignored, while
	/// iTween's ColorTo tweens every channel.
	/// </summary>
	public static void ColorTo(GameObject go, Hashtable args) { Add(go, "color", 0, args); }
	/// <summary>
	/// Shake and punch tweens move nothing and only wait out their time, while iTween displaces the
	/// object.
	/// </summary>
	public static void ShakePosition(GameObject go, Vector3 amount, float time) { Add(go, "shake", 0, Hash("time", time)); }
	public static void PunchPosition(GameObject go, Hashtable args) { Add(go, "punch", 0, args); }

	public static void Stop(GameObject go) { foreach (iTween o in go.GetComponents<iTween>()) Kill(o); }
	public static void Pause(GameObject go) { foreach (iTween o in go.GetComponents<iTween>()) o.paused = true; }
	public static void Resume(GameObject go) { foreach (iTween o in go.GetComponents<iTween>()) o.paused = false; }

	static void Kill(iTween o) {
		o.enabled = false;
		Destroy(o);
	}

	static float F(Hashtable h, string key, float d) { return h[key] == null ? d : Convert.ToSingle(h[key]); }

	// how: 0 To, 1 From, 2 By
	static void Add(GameObject go, string kind, int how, Hashtable args) {
		foreach (iTween o in go.GetComponents<iTween>()) if (o.kind == kind) Kill(o);
		iTween tw = go.AddComponent<iTween>();
		tw.kind = kind;
		tw.how = how;
		tw.args = args;
		tw.time = F(args, "time", 1);
		float delay = F(args, "delay", 0);
		tw.end = Time.time + delay + tw.time;
		if (delay <= 0) tw.Begin();
	}

	bool isLocal { get { return true.Equals(args["islocal"]); } }

	Vector3 val {
		get { return kind == "move" ? (isLocal ? transform.localPosition : transform.position) : kind == "scale" ? transform.localScale : transform.localEulerAngles; }
		set {
			if (kind == "scale") transform.localScale = value;
			else if (kind == "rotate") transform.localEulerAngles = value;
			else if (isLocal) transform.localPosition = value;
			else transform.position = value;
		}
	}

	void Begin() {
		begun = true;
		if (kind == "color") {
			rs = GetComponentsInChildren<Renderer>();
			a0 = new float[rs.Length];
			a1 = new float[rs.Length];
			float a = F(args, "amount", F(args, "a", 0));
			for (int i = 0; i < rs.Length; i++) {
				float c = rs[i].material.color.a;
				a0[i] = how == 1 ? a : c;
				a1[i] = how == 1 ? c : a;
			}
		} else if (kind == "move" || kind == "scale" || kind == "rotate") {
			Vector3 cur = val, d = how == 2 ? (kind == "scale" ? Vector3.one : Vector3.zero) : cur;
			object given = args[kind == "move" ? "position" : kind == "scale" ? "scale" : "amount"];
			Vector3 v = given is Vector3 ? (Vector3)given : new Vector3(F(args, "x", d.x), F(args, "y", d.y), F(args, "z", d.z));
			if (how == 2) v = kind == "scale" ? Vector3.Scale(cur, v) : cur + (kind == "rotate" ? v * 360 : v);
			pts = how == 1 ? new Vector3[] { v, cur } : new Vector3[] { cur, v };
			// Path points are joined here by straight segments, while iTween moves along a curve
			// through them.
			Vector3[] path = args["path"] as Vector3[];
			if (path != null) {
				pts = new Vector3[path.Length + 1];
				pts[0] = cur;
				path.CopyTo(pts, 1);
			}
		}
		if (how == 1) Set(0);
	}

	void Set(float p) {
		if (rs != null) {
			for (int i = 0; i < rs.Length; i++) {
				Color c = rs[i].material.color;
				c.a = Mathf.Lerp(a0[i], a1[i], p);
				rs[i].material.color = c;
			}
		} else if (pts != null) {
			float f = p * (pts.Length - 1);
			int i = Math.Min((int)f, pts.Length - 2);
			val = Vector3.Lerp(pts[i], pts[i + 1], f - i);
		}
	}

	void Update() {
		if (paused) {
			end += Time.deltaTime;
			return;
		}
		// Timed from the call, in game time, so it ends in the frame an Invoke of the same length runs.
		float t = time - (end - Time.time);
		if (t < 0) return;
		if (!begun) Begin();
		float p = time > 0 ? t / time : 1;
		object loop = args["looptype"];
		if (LoopType.loop.Equals(loop)) p %= 1;
		else if (LoopType.pingPong.Equals(loop)) p = 1 - Math.Abs(p % 2 - 1);
		else if (Time.time >= end) {
			Set(1);
			Kill(this);
			string m = args["oncomplete"] as string;
			if (m != null) (args["oncompletetarget"] as GameObject ?? gameObject).SendMessage(m);
			return;
		}
		Set(p);
	}
}
