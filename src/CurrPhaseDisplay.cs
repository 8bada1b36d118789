/*
 * Shows a phase announcement on a TextMesh. It starts fully transparent, then PhaseAnnounce sets
 * the text, slides it in from x = -2 and fades it in over two seconds.
 */
using UnityEngine;

public class CurrPhaseDisplay : MonoBehaviour {

	private Color baseColor;
	// Use this for initialization
	void Start () {
		baseColor = renderer.material.color;
		baseColor.a = 0;
		renderer.material.color = baseColor;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void PhaseAnnounce(string text) {
		TextMesh tm = (TextMesh) GetComponent("TextMesh");
		tm.text = text;
		iTween.MoveFrom(gameObject, iTween.Hash("x", -2, "time", 2));
		iTween.ColorTo(gameObject, iTween.Hash("a", 1, "time", 2));
	}

	public void HideParent() {
		iTween.ColorTo(transform.parent.gameObject, iTween.Hash("a", 0, "time", 1));
	}

	public void HideOverlay() {
		// The grandparent fades out over one second, and then DisableCollider is called on the
		// grandparent object, not on this one.
		iTween.ColorTo(transform.parent.parent.gameObject, iTween.Hash("a", 0, "time", 1, "oncomplete", "DisableCollider", "oncompletetarget", transform.parent.parent.gameObject));
	}

	public void DisableCollider() {
		collider.enabled = false;
	}
}
