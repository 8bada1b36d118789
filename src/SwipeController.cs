/*
 * Turns a touch swipe into a kick. OnTouchDown records the start time and position and schedules
 * Invalidate after timeLimit. OnTouchUp, or Invalidate calling it, measures the swipe, drops
 * swipes that are too short, normalizes it, clamps the time and calls KickAction. valid ensures
 * each touch produces at most one kick.
 */
using UnityEngine;

public class SwipeController : MonoBehaviour {

	public GameController game;

	private float startTime;
	private float timeLimit = 0.5f;
	private bool valid;

	private Vector2 startPos;

	public Camera cam;

	private float inputDeadZone;

	void Awake() {
		Vector3 parentPos = transform.position;

		float widthDeadZone = Screen.width * 0.1f,
		heightDeadZone = Screen.height * 0.1f;
		// The dead zone is the smaller of 10% of width and height, e.g. 108 px on a 1920×1080
		// screen.
		inputDeadZone = widthDeadZone > heightDeadZone ? heightDeadZone : widthDeadZone;

		// Creates an empty child named Line on the UI layer at this object's position.
		GameObject lineGO = new GameObject("Line");
		lineGO.transform.position = parentPos;
		lineGO.transform.parent = transform;
		lineGO.layer = LayerMask.NameToLayer("UI");

	}

	private void OnTouchDown() {
		enabled = true;

		valid = true;

		startTime = Time.time;

		startPos = Input.mousePosition;

		Invoke("Invalidate", timeLimit);
	}

	private void OnTouchMove() {
		if(!valid) return;

	}

	private void OnTouchUp() {
		enabled = true;

		if(!valid) return;

		valid = false;
		CancelInvoke("Invalidate");

		float time = Time.time - startTime;

		Vector2 swipe = (Vector2)Input.mousePosition - startPos;

		// A swipe is dropped only when both axes are under the dead zone.
		if(Mathf.Abs(swipe.x) < inputDeadZone && Mathf.Abs(swipe.y) < inputDeadZone) {
			Debug.Log("[Swipe] Too short");
			return;
		}

		swipe = NormalizeSwipe(swipe);

		// Time is held to 0.1..0.5 s and then doubled, so KickAction gets 0.2..1.0.
		if(time < 0.1f) {
			time = 0.1f;

		}
		else if(time > timeLimit) {
			time = timeLimit;
		}

		time *= 2;

		game.KickAction(swipe, time);

	}

	/// <summary>
	/// x becomes a screen-width fraction clamped to ±0.5 and scaled to ±250; y is clamped to
	/// -0.1..0.4 and scaled to -60..240, e.g. 270 px up on a 1080 px screen gives 0.25, or 150.
	/// </summary>
	Vector2 NormalizeSwipe(Vector2 swipe) {
		swipe.x /= Screen.width;
		swipe.x = Mathf.Clamp(swipe.x, -0.5f, 0.5f);
		swipe.x *= 500f;
		swipe.y /= Screen.height;
		swipe.y = Mathf.Clamp(swipe.y, -0.1f, 0.4f);
		swipe.y *= 600f;

		return swipe;

	}

	/// <summary>
	/// Holding past timeLimit ends the swipe with the pointer's position at that moment, so it
	/// still kicks.
	/// </summary>
	public void Invalidate() {
		OnTouchUp();
	}
}
