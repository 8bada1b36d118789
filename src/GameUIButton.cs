/*
 * Makes a touch button that calls a GameController method by name and shows or hides its collider
 * and child text together.
 */
using UnityEngine;

public class GameUIButton : MonoBehaviour {
	private GameController control;
	private TextMesh textMesh;

	public string methodName;

	// Use this for initialization
	void Awake () {
		control = (GameController)FindObjectsOfType(typeof(GameController))[0];
		textMesh = (TextMesh)GetComponentInChildren(typeof(TextMesh));
	}
	
	void Start () {
	
	}

	void OnTouchDown() {
		Debug.Log("gxgg");
		// methodName must exactly match a method on the GameController found in Awake.
		control.Invoke(methodName, 0f);
	}

	public void SetEnabled(bool e) {
		// The collider and the text renderer are switched together, so a hidden button also stops
		// taking touches.
		collider.enabled = e;
		textMesh.renderer.enabled = e;
	}

	public void EnableWithText(string t) {
		collider.enabled = true;
		textMesh.text = t;
		textMesh.renderer.enabled = true;
	}

	public void ChangeText(string t) {
		textMesh.text = t;
	}

}
