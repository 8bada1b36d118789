/*
 * Hide turns off the renderer and collider of this object and of every child, all cached once in
 * Awake.
 */
using UnityEngine;

public class PaneController : MonoBehaviour {
	Transform[] transforms;
	
	void Awake() {
		transforms = GetComponentsInChildren<Transform>();
	}
	
	public void Hide() {
		foreach(Transform t in transforms) {
			if(t.renderer)
				t.renderer.enabled = false;
			if(t.collider)
				t.collider.enabled = false;
		}
		renderer.enabled = false;
	}
}
