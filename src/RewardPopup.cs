/*
 * Attaches itself to the first orthographic camera found, or else the first camera, just past the
 * near plane and scaled by the orthographic size. SetText sets the message and pushes it back by
 * distance. A click resets timeScale to 1 and destroys the popup.
 */
using UnityEngine;

public class RewardPopup : MonoBehaviour {
	Camera cam;
	public TextMesh tm;
	
	void Awake() {
		Camera[] cams = FindObjectsOfType(typeof(Camera)) as Camera[];
		foreach(Camera c in cams) {
			if(c.isOrthoGraphic) {
				cam = c;
				break;
			}
		}
		
		if(!cam)
			cam = cams[0];
		
		transform.parent = cam.transform;
		transform.localPosition = new Vector3(0, 0, cam.nearClipPlane + 0.0005f);
		transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
		transform.localScale = new Vector3(cam.orthographicSize, cam.orthographicSize, 1);
		gameObject.layer = cam.gameObject.layer;
	}
	
	void Start () {
		enabled = false;
	}
	
	public void SetText(string str, float distance) {
		tm.text = str;
		transform.localPosition = new Vector3(0, 0, cam.nearClipPlane + 0.0005f + distance);
	}
	
	void OnMouseDown() {
		Time.timeScale = 1;
		DestroyImmediate(gameObject);
	}
}
