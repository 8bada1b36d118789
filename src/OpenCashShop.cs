using UnityEngine;

public class OpenCashShop : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if (Global.player.upgradeSpinningLevel == 10 && Global.player.upgradeControlLevel == 10) {
			Disable();
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Disable() {
		collider.enabled = false;
		renderer.enabled = false;
		foreach (Transform t in transform) {
			if (t.renderer)
				t.renderer.enabled = false;
		}
	}
}
