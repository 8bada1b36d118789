/*
 * Main-menu button: when clicked while the controller accepts input, it calls the MMController
 * method named by methodName and plays the click sound.
 */
using UnityEngine;

public class MMButton : MonoBehaviour {
	public string methodName;
	private MMController control;
	private float initialX;

	// Use this for initialization
	void Start () {
		control = FindObjectsOfType(typeof(MMController))[0] as MMController;
		initialX = transform.localPosition.x;
	}
	
	void Reset () {
		transform.localPosition = new Vector3(initialX, transform.localPosition.y, transform.localPosition.z);
	}

	void OnMouseDown() {
		if (control.readyForInput) {
			control.Invoke(methodName, 0);
			control.clickSound.Play();
		}
	}
}
