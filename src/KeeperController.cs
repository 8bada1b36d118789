/*
 * Moves the goalkeeper toward where the simulated ball is. MoveToShotPosition reads the sim ball's
 * position, clamps it into the goal area and picks a catch animation by height and side. It then
 * derives a start delay from the shot time, starts a path tween through the clamped point to an
 * overshoot point, and invokes PlayAnim after that delay. Reset stops the tweens and any pending
 * PlayAnim and returns the keeper to its start position. Collided reports ball contact to the
 * GameController.
 */
using UnityEngine;

public class KeeperController : MonoBehaviour {

	public Transform sim, ball;

	private GameController gc;
	private Vector3 initialPos, shotPos;
	private Vector3[] path;
	private string currAnimName;
	private float animDelay, animCutTime;
	private float startTime;
	private float averageShotTime;

	public bool gotHitByBall = false;

	void Awake () {
	
	}

	void Start () {
		gc = (GameController)FindObjectsOfType(typeof(GameController))[0];

		initialPos = transform.position;
		Reset(true);
		path = new Vector3[3];
		path[0] = initialPos;

		// averageShotTime is 0.75 only for match types other than penalty, one-hit and
		// time-attack. With 0, the first term of each delay formula is 0, so the delay comes out
		// negative and is clamped to 0.
		averageShotTime = Global.matchInfo.matchType==MatchInfo.MatchType.Penalty ? 0f : 0.75f;

		if(Global.matchInfo.matchType==MatchInfo.MatchType.OneHitChallenge ||
		   Global.matchInfo.matchType==MatchInfo.MatchType.TimeAttackChallenge)
			averageShotTime = 0;


	}

	public void MoveToShotPosition(float shotTime) {

		startTime = Time.time;


		float speedUp = 1;


		float x = sim.position.x,
			y = sim.position.y;

		// The target is clamped to x -1.5..1.5 and y 0..0.75, keeping the keeper's own z.
		shotPos = new Vector3(Mathf.Clamp(x, -1.5f, 1.5f), Mathf.Clamp(y, 0, 0.75f), transform.position.z);

		Vector3 approxPos = initialPos;
		// The last path point overshoots the horizontal offset by 1.6×, e.g. start x 0 and shot x
		// 1 give 1.6.
		approxPos.x += (shotPos.x - initialPos.x) * 1.6f;

		float delay = 0.01f;

		float anim2Length = 0;

		// Uses the unclamped x: within 0.2 of the centre the keeper either catches high or stays
		// in place, and otherwise dives to a side.
		if(Mathf.Abs(x) < 0.2f) {

			if(shotPos.y > 0.3f) {
				currAnimName = "upper_catch";
				anim2Length = animation[currAnimName].length;
				animDelay = 0.2f;
				animCutTime = 1.2f;
				// With averageShotTime 0.75, shotTime 1.5 and a 2 s clip: 0.375 - 0.2 - 0.5 × 0.8
				// = -0.225, which the clamp below turns into 0.
				delay = (averageShotTime /shotTime * averageShotTime) - animDelay - (0.5f * (anim2Length - animCutTime));
				shotPos.y -= 0.4f;


				path[1] = shotPos;
				path[2] = approxPos;

				if(delay < 0) delay = 0;
				Debug.Log("DELAY " + delay);
				iTween.MoveTo(gameObject, iTween.Hash("path", path, 
				                                      "delay", animDelay + delay,
				                                      "time", anim2Length - animCutTime,
				                                      "easetype", iTween.EaseType.easeInOutSine));
			}
			else {
				// No tween is started and delay stays 0.01, so the animation plays almost at once.
				currAnimName = "catch_in_place";
			}
		}
		else {

			if(shotPos.y < 0.2f) {
				// The side comes from the clamped x: negative picks the left clip.
				currAnimName = shotPos.x < 0 ? "low_catch_left" : "low_catch_right";
				anim2Length = animation[currAnimName].length;
				animDelay = 0.8f;
				animCutTime = 4f;
				delay = (averageShotTime /shotTime * averageShotTime) - animDelay - (0.5f * (anim2Length - animCutTime));
				delay += 0.2f;

				speedUp = 3;


			}
			else {
				currAnimName = shotPos.x < 0 ? "high_catch_old_left" : "high_catch_old_right";
				anim2Length = animation[currAnimName].length;
				animDelay = 0.3f;
				animCutTime = 0.4f;
				shotPos.y -= 0.2f;
				shotPos.x *= 1.2f;
				delay = (averageShotTime / shotTime * averageShotTime) - animDelay - (0.5f * (anim2Length - animCutTime));
				delay += 0.3f;
			}

			path[1] = shotPos;
			path[2] = approxPos;
			
			// The clamp comes after the per-clip additions, so those additions only matter when
			// the formula was not already well below zero.
			if(delay < 0) delay = 0;

			Debug.Log("DELAY " + delay + " SHOTTIME" +shotTime);


			iTween.MoveTo(gameObject, iTween.Hash("path", path, 
			                                      "delay", animDelay + delay,
			                                      "time", (anim2Length - animCutTime) * speedUp,
			                                      "easetype", iTween.EaseType.easeInOutSine));
			iTween.MoveTo(gameObject, iTween.Hash("path", path, 
			                                      "delay", animDelay + delay,
			                                      "time", (anim2Length - animCutTime),
			                                      "easetype", iTween.EaseType.easeInOutSine));
		}
		// The tweens start at animDelay + delay while the clip starts at delay, so the animation
		// leads the movement by animDelay.
		Invoke("PlayAnim", delay);

	}



	void PlayAnim() {
		// Both low-catch clips are set to triple speed before every crossfade, which blends over
		// 0.1 s.
		animation["low_catch_left"].speed = 3;
		animation["low_catch_right"].speed = 3;
		animation.CrossFade(currAnimName, 0.1f);
	}


	public void Reset(bool withAnim) {
		gotHitByBall = false;
		CancelInvoke("PrintTime");
		// Stopping the tweens and cancelling PlayAnim keeps a dive scheduled for the previous shot
		// from firing after the reset.
		iTween.Stop(gameObject);
		CancelInvoke("PlayAnim");
		if(withAnim) {
			animation.Play("start");
		}
		else {
			animation.Play("start");
		}
		transform.position = initialPos;
	}

	/// <summary>
	/// The defend sound plays in both cases; isStuck false marks a plain hit, and true ends the
	/// shot as defended.
	/// </summary>
	public void Collided(bool isStuck) {
		gc.ballDefendSound.Play();
		if(!isStuck) {
			//JUST HIT THE BALL
			gotHitByBall = true;
			gc.BallHitKeeper();
		}
		else {
			//HIT THE BALL AGAINST THE WALL
			gc.BallFinish(GameController.BallFinishType.Defended);
		}
	}

	void PrintTime() {
		Debug.Log ("TIME " + (Time.time - startTime));
	}

}
