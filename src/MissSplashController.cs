/*
 * Plays the miss splash: the text slides in with an elastic bounce and the ball anchor shrinks and
 * fades into place. After 0.5 s the whole object fades out over 1 s, and 1.25 s after that Hide
 * parks it at z -2. Start defers Hide by 0.01 s.
 */
using UnityEngine;

public class MissSplashController : MonoBehaviour {

	public TextMesh text;
	public Transform ballAnchor, mainAnchor;

	bool isPlaying;

	// Use this for initialization
	void Start () {
		Invoke("Hide", 0.01f);
	}

	public void PlaySplash() {
		if(!isPlaying) {
			isPlaying = true;
			// Hide pauses the ball anchor's tweens, so they are resumed here before new ones are
			// added.
			iTween.Resume(ballAnchor.gameObject);
			transform.localPosition = mainAnchor.localPosition;

			iTween.MoveFrom(text.gameObject, iTween.Hash("x", 1, "time", 1f, "easetype", iTween.EaseType.easeOutElastic, "islocal", true));
			iTween.ScaleFrom(ballAnchor.gameObject, ballAnchor.localScale * 5, 0.5f);
			iTween.FadeFrom(ballAnchor.gameObject, 0f, 0.5f);

			Invoke("FadeOut", 0.5f);
		}
	}
	
	void FadeOut() {
		iTween.FadeTo(gameObject, 0f, 1f);
		

		Invoke("Hide", 1.25f);
	}

	void Hide() {
		transform.localPosition = new Vector3(mainAnchor.localPosition.x, mainAnchor.localPosition.y, -2);
		enabled = false;
		isPlaying = false;

		// A zero-time FadeTo restores full alpha while the object is parked, ready for the next
		// play.
		iTween.FadeTo(gameObject, 1f, 0f);
		iTween.Pause(ballAnchor.gameObject);
	}
}
