using UnityEngine;

public class ArrowControl : MonoBehaviour {
	public GameObject[] tweens;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Disable() {
		if (enabled) {
			foreach (Transform t in transform) {
				iTween.Stop(t.gameObject);
			}
			Invoke("MakeInvis", 0.1f);
		}
	}

	void MakeInvis() {
		foreach (Renderer r in GetComponentsInChildren<Renderer>()) {
			r.enabled = false;
		}
		enabled = false;
	}
}
