using UnityEngine;

public class GoToCashShop : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnMouseDown() {
		Invoke("CheckAfterExit", 1);
	}

	void CheckAfterExit() {
		Global.jumpedToShopFromScene = Application.loadedLevel;
		SceneFade fader = FindObjectOfType(typeof(SceneFade)) as SceneFade;
		if(fader) {
			fader.FadeOutAndLoad("CashShopScene");
		} else {
			Application.LoadLevel("CashShopScene");
		}
	}
}
