using UnityEngine;

public class GoBackFromCashShop : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnMouseDown() {
		SceneFade fader = FindObjectOfType(typeof(SceneFade)) as SceneFade;
		if(fader) {
			fader.FadeOutAndLoad("MainMenu");
		} else {
			Application.LoadLevel("MainMenu");
		}
		Global.jumpedToShopFromScene = -1;
	}
}
