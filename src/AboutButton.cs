using UnityEngine;

public class AboutButton : MonoBehaviour {

	private SceneFade fader;
	
	// Use this for initialization
	void Start () {
		fader = GetComponent<SceneFade>();
	}
	
	// Update is called once per frame
	void Update () {
	
		if ( Input.GetKeyDown( KeyCode.Escape ) ) {
		fader.FadeOutAndLoad("MainMenu");
		}
	}

	void OnMouseDown() {
		fader.FadeOutAndLoad("MainMenu");
	}
}
