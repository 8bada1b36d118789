/*
 * Plays a goal celebration: texts pop in one after another, a ball shrinks and fades into place,
 * then particles and a camera shake follow before everything fades. Start records the text scale
 * and alpha-zero copies of the colours. PlaySplash resets each text to 10× scale and transparent
 * before tweening. After 0.5 s BallHit and CamShake run, 0.5 s later FadeOut runs, and 0.75 s
 * after that Hide parks the object and clears isPlaying.
 */
using UnityEngine;

public class GoalSplashController : MonoBehaviour {
	public GameObject[] texts;
	public GameObject ball, patches;
	public Transform anchorPoint;

	Vector3 initialScale, fromScale, initialPosition;

	public ParticleSystem particles;

	Color initialColor, initialBallColor, initialPatchesColor;

	bool isPlaying;

	public GameObject mainCam;
	// Use this for initialization
	void Start () {
		initialScale = texts[0].transform.localScale;
		// Texts start at ten times their resting scale, e.g. 1 becomes 10, and shrink back to it
		// in PlaySplash.
		fromScale = initialScale * 10;

		initialColor = texts[0].renderer.material.color;
		initialColor.a = 0;

		 initialBallColor= ball.renderer.material.color;
		initialBallColor.a = 0;

		initialPatchesColor= patches.renderer.material.color;
		initialPatchesColor.a = 0;

		// Start sets the patches transparent once; nothing later here changes them.
		patches.renderer.material.color = initialPatchesColor;
		Hide();
	}

	public void PlaySplash() {
		if(!isPlaying) {
			transform.localPosition = anchorPoint.localPosition;

			enabled = true;
			isPlaying = true;

			for(int i = 0; i < texts.Length; i++) {
				texts[i].transform.localScale = fromScale;
				texts[i].renderer.material.color = initialColor;
				// The 4f keeps this a float division, so text 0 starts at 0 s, text 1 at 0.25 s
				// and text 2 at 0.5 s.
				iTween.FadeTo(texts[i],iTween.Hash("amount", 1f, "time", 0.25f, "delay", i/4f));
				iTween.ScaleTo(texts[i], iTween.Hash("scale", initialScale, "time", 0.25f, "delay", i / 4f));
			}

			ball.renderer.material.color = initialBallColor;
			iTween.ScaleFrom(ball, iTween.Hash("scale", Vector3.one * 5,"time", 0.25f, "delay", 0.25f, "easetype", iTween.EaseType.linear));
			iTween.FadeTo(ball, iTween.Hash("amount", 1f,"time", 0.25f, "delay", 0.25f, "easetype", iTween.EaseType.linear));

			Invoke("BallHit", 0.5f);
			Invoke ("CamShake", 0.5f);
		}
	}

	void BallHit() {
		particles.Play();
		Invoke ("FadeOut", 0.5f);
	}

	void CamShake() {
		// Shakes the main camera by up to 0.5 on each axis for 0.5 s, timed with the particle
		// burst.
		iTween.ShakePosition(mainCam, new Vector3(0.5f, 0.5f, 0.5f), 0.5f);
	}

	void FadeOut() {
		particles.Stop();
		foreach(GameObject go in texts) {
			iTween.FadeTo(go, 0, 0.5f);
		}
		iTween.FadeTo(ball, 0, 0.5f);
		Invoke("Hide", 0.75f);
	}

	void Hide() {
		transform.localPosition = new Vector3(anchorPoint.localPosition.x, anchorPoint.localPosition.y, -2);
		enabled = false;
		isPlaying = false;
	}
}
