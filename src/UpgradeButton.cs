using UnityEngine;

public class UpgradeButton : MonoBehaviour {
	public DescriptionController descControl;
	private TextMesh tm;

	// Use this for initialization
	void Awake () {
		tm = GetComponentInChildren<TextMesh>();
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown() {
		descControl.UpgradeCurrent();
	}

	public void Toggle(bool show) {
		if (show) {
			renderer.enabled = true;
			collider.enabled = true;
			tm.renderer.enabled = true;
		}
		else {
			renderer.enabled = false;
			collider.enabled = false;
			tm.renderer.enabled = false;
		}
	}
}
