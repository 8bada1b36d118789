/*
 * Plays a short intro animation in which a ball and two hands slide together and a text fades in,
 * then reverses it and parks the object at z -2. Start records the ball's rest position and the
 * text colour, pushes the hands apart by handsDisplace and hides. PlaySplash moves the object to
 * mainAnchor and starts the iTween animations. One second later FadeOut slides the hands apart and
 * drops the ball, and Hide runs 0.6 s after that. isPlaying blocks a second PlaySplash until Hide
 * clears it.
 */
using UnityEngine;

public class DefSplashController : MonoBehaviour {

	public Transform mainAnchor;
	public GameObject text, ball;
	public GameObject[] hands;

	Vector3 initialBallPos;

	bool isPlaying;
	private float handsDisplace = 0.8f;

	Color initialTextColor;
	

	// Use this for initialization
	void Start () {
		initialBallPos = ball.transform.localPosition;

		Vector3 handPos = hands[0].transform.localPosition;

		// The hands start pushed outward so that the MoveBy of ±handsDisplace in PlaySplash brings
		// them back to their scene positions, e.g. a hand at x 0 starts at -0.8 and returns to 0.
		// hands[1] takes the y and z of hands[0].
		hands[0].transform.localPosition = new Vector3(handPos.x - handsDisplace, handPos.y, handPos.z);
		hands[1].transform.localPosition = new Vector3(hands[1].transform.localPosition.x + handsDisplace, handPos.y, handPos.z);

		initialTextColor = text.renderer.material.color;

		Hide();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void PlaySplash() {
		if(!isPlaying) {
			isPlaying = true;

			transform.localPosition = mainAnchor.localPosition;


			//initial resets
			ball.transform.localPosition = initialBallPos;
			// The text colour is restored here because the FadeTo in FadeOut leaves it at alpha 0
			// from the previous play.
			text.renderer.material.color = initialTextColor;

			//ball anims
			iTween.RotateBy(ball, Vector3.up * 5f, 2f);
			iTween.ScaleFrom(ball, ball.transform.localScale * 10f, 0.5f);
			iTween.FadeFrom(ball, 0f, 0.5f);

			//hands
			iTween.MoveBy(hands[0], iTween.Hash("x", handsDisplace, "time", 0.5f, "islocal", true));
			iTween.FadeFrom(hands[0], 0f, 0.5f);

			iTween.MoveBy(hands[1], iTween.Hash("x", -handsDisplace, "time", 0.5f, "islocal", true));
			iTween.FadeFrom(hands[1], 0f, 0.5f);

			//text
			iTween.FadeFrom(text, iTween.Hash("amount", 0f, "time", 0.25f, "delay", 0.4f));

			Invoke ("FadeOut", 1f);
		}
	}

	void FadeOut() {
		iTween.MoveBy(hands[0], iTween.Hash("x", -handsDisplace, "time", 0.5f, "islocal", true));
		iTween.MoveBy(hands[1], iTween.Hash("x", handsDisplace, "time", 0.5f, "islocal", true));
		iTween.MoveBy(ball, iTween.Hash("y", -0.5f, "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.easeInBack));
		iTween.FadeTo(text, 0f, 0.5f);

		Invoke ("Hide", 0.6f);
	}

	void Hide() {
		// Hide keeps the anchor's x and y but sets z to -2; PlaySplash later moves the object back
		// onto the anchor.
		transform.localPosition = new Vector3(mainAnchor.localPosition.x, mainAnchor.localPosition.y, -2);
		enabled = false;
		isPlaying = false;
	}
}
