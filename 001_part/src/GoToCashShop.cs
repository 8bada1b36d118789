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
}
