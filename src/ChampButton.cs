/*
 * Generic championship-screen button: a click plays the controller's click sound and invokes, by
 * name, the method in methodName on the first ChampScreenController found, and Reset puts the
 * button back at its starting x.
 */
using UnityEngine;

public class ChampButton : MonoBehaviour {

	public string methodName;
	ChampScreenController control;
	float initialX;
    
	// Use this for initialization
	void Start () {
		control = FindObjectsOfType(typeof(ChampScreenController))[0] as ChampScreenController;
		initialX = transform.localPosition.x;
	}
	
	// Update is called once per frame
	void Update () {
        
	}
	
	void Reset() {
		transform.localPosition = new Vector3(initialX, transform.localPosition.y, transform.localPosition.z);
	}
	
	void OnMouseDown() {
		Debug.Log("Button_Clicked");
		control.clickSound.Play();
		control.Invoke(methodName, 0);
	}
}
