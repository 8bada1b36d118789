/*
 * Shows the tie notice. Start makes both texts transparent. PlayTie brings the notice forward by
 * flipping the sign of its z, sets the shot count, and scales and fades both texts in over 1 s.
 * After 2 s Hide fades them out, and 1 s later MoveToBack flips z back.
 */
using UnityEngine;

public class TieTextController : MonoBehaviour {

	public TextMesh main, detail;

	// Use this for initialization
	void Start () {
		main.renderer.material.color = new Color(1,1,1,0);
		detail.renderer.material.color = new Color(1,1,1,0);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void PlayTie(int totalBalls) {
		transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, -transform.localPosition.z);
		detail.text = "Match extended to " + totalBalls + " shots";
		iTween.ScaleFrom(main.gameObject, main.transform.localScale / 10f, 1f);
		iTween.FadeTo(main.gameObject, 1f, 1f);
		
		// The detail text grows from a tenth of main's scale rather than its own.
		iTween.ScaleFrom(detail.gameObject, main.transform.localScale / 10, 1f);
		iTween.FadeTo(detail.gameObject, 1f, 1f);

		Invoke("Hide", 2f);
	}

	void Hide() {
		iTween.FadeTo(main.gameObject, 0f, 1f);
		iTween.FadeTo(detail.gameObject, 0f, 1f);

		Invoke ("MoveToBack", 1f);
	}

	void MoveToBack() {
		// Flips z again to restore the original depth, so PlayTie and MoveToBack must alternate.
		transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, -transform.localPosition.z);

	}
}
