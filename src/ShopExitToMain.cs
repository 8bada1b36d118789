using UnityEngine;

public class ShopExitToMain : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if ( Input.GetKeyDown( KeyCode.Escape ) ) {
			OnMouseDown();
		}
	}

	void OnMouseDown() {
		Global.player.Save();
		GetComponent<SceneFade>().FadeOutAndLoad("MainMenu");
	}
}
