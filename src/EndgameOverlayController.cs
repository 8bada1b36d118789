/*
 * Fills in and animates an end-of-match results panel from Global.matchInfo. Each of the three
 * Play methods brings the panel forward by flipping the sign of its local z, writes the result and
 * stat texts, and swaps in a red or green font material for the result. Each then starts the same
 * iTween sequence: the backing plane fades to 0.8 alpha over 2 s, the result grows from a tenth of
 * its size, and the stat rows slide in from x+1 one after another. Start makes the plane fully
 * transparent so that this fade starts from nothing.
 */
using UnityEngine;

public class EndgameOverlayController : MonoBehaviour {

	public TextMesh title, result, goals, defenses, misses, opponent, goback;
	public GameObject plane;

	private float displacement;
	
	// Use this for initialization
	void Start () {
		plane.renderer.material.color = new Color(0,0,0,0);
	}

	public void PlayOverlayOneHitChallenge() {
		// Negating z flips the panel to the other side of its parent, e.g. z 2 becomes -2, and a
		// second call would flip it back.
		transform.localPosition = new Vector3(0f, 0f, -transform.localPosition.z);

		MatchInfo mi = Global.matchInfo;
		
		
		// In this mode the result is always a loss and only goals are shown; the other rows are
		// set to empty strings so that their scene text does not appear.
		result.text = "YOU LOST!";
		// The as cast gives null when the loaded asset is missing or is not a Material.
		result.renderer.material = Resources.Load("Materials/FontMaterials/MainFontRed") as Material;
		
		goals.text = "Goals           " + mi.ballsGoal;
		defenses.text = "";
		misses.text = "";
		opponent.text = "";
		goback.text = "Go back to Main Menu";
		
		iTween.FadeTo(plane, 0.8f, 2f);
		// ScaleFrom starts at a tenth of the current scale and grows back to it after 0.5 s;
		// easeOutBack overshoots slightly before settling.
		iTween.ScaleFrom(result.gameObject, iTween.Hash("scale", result.transform.localScale / 10f, "time", 1f, "delay", 0.5f, "easetype", iTween.EaseType.easeOutBack, "islocal", true));
		iTween.MoveFrom(goals.gameObject, iTween.Hash("x", 1, "time", 1f, "delay", 1f, "easetype", iTween.EaseType.easeOutBack, "islocal", true));
		// The back-to-menu row slides in from local z 1.2 with no delay, so it appears before the
		// stats.
		iTween.MoveFrom(goback.gameObject, iTween.Hash("z", 1.2f, "time", 1f, "delay", 0f, "easetype", iTween.EaseType.easeOutSine, "islocal", true));
	}

	public void PlayOverlayTimeAttackChallenge() {
		transform.localPosition = new Vector3(0f, 0f, -transform.localPosition.z);
		MatchInfo mi = Global.matchInfo;
		
		
		result.text = "TIME IS UP!";
		result.renderer.material = Resources.Load("Materials/FontMaterials/MainFontRed") as Material;
		goals.text = "Goals           " + mi.ballsGoal;
		defenses.text = "Defenses           " + mi.ballsDefended;
		misses.text = "Misses           " + mi.ballsMissed;
		// Only in this mode the misses row is raised by 0.042 world units, and each call raises it
		// again, so two calls add 0.084.
		misses.transform.position = new Vector3(misses.transform.position.x, misses.transform.position.y + 0.042f, misses.transform.position.z);
		opponent.text = "";
		goback.text = "Go back to Main Menu";
		
		iTween.FadeTo(plane, 0.8f, 2f);
		iTween.ScaleFrom(result.gameObject, iTween.Hash("scale", result.transform.localScale / 10f, "time", 1f, "delay", 0.5f, "easetype", iTween.EaseType.easeOutBack, "islocal", true));
		iTween.MoveFrom(goals.gameObject, iTween.Hash("x", 1, "time", 1f, "delay", 1f, "easetype", iTween.EaseType.easeOutBack, "islocal", true));
		iTween.MoveFrom(defenses.gameObject, iTween.Hash("x", 1, "time", 1f, "delay", 1.5f, "easetype", iTween.EaseType.easeOutBack, "islocal", true));
		iTween.MoveFrom(misses.gameObject, iTween.Hash("x", 1, "time", 1f, "delay", 2f, "easetype", iTween.EaseType.easeOutBack, "islocal", true));
		iTween.MoveFrom(goback.gameObject, iTween.Hash("z", 1.2f, "time", 1f, "delay", 0f, "easetype", iTween.EaseType.easeOutSine, "islocal", true));
	}

	public void PlayOverlay() {
		transform.localPosition = new Vector3(0f, 0f, -transform.localPosition.z);
		MatchInfo mi = Global.matchInfo;
		// matchWonByPlayer alone chooses between the green win text and the red loss text.
		if(mi.matchWonByPlayer) {
			result.text = "YOU WON!";
			result.renderer.material = Resources.Load("Materials/FontMaterials/MainFontGreen") as Material;
		}
		else {
			result.text = "YOU LOST!";
			result.renderer.material = Resources.Load("Materials/FontMaterials/MainFontRed") as Material;

		}
		goals.text = "Goals           " + mi.ballsGoal;
		defenses.text = "Defenses           " + mi.ballsDefended;
		misses.text = "Misses           " + mi.ballsMissed;
		opponent.text = "Opponent's score           " + mi.opponentGoals;

		iTween.FadeTo(plane, 0.8f, 2f);
		iTween.ScaleFrom(result.gameObject, iTween.Hash("scale", result.transform.localScale / 10f, "time", 1f, "delay", 0.5f, "easetype", iTween.EaseType.easeOutBack, "islocal", true));
		// The stat rows start at 1, 1.5, 2 and 2.5 s, so each begins half a second after the one
		// above it.
		iTween.MoveFrom(goals.gameObject, iTween.Hash("x", 1, "time", 1f, "delay", 1f, "easetype", iTween.EaseType.easeOutBack, "islocal", true));
		iTween.MoveFrom(defenses.gameObject, iTween.Hash("x", 1, "time", 1f, "delay", 1.5f, "easetype", iTween.EaseType.easeOutBack, "islocal", true));
		iTween.MoveFrom(misses.gameObject, iTween.Hash("x", 1, "time", 1f, "delay", 2f, "easetype", iTween.EaseType.easeOutBack, "islocal", true));
		iTween.MoveFrom(opponent.gameObject, iTween.Hash("x", 1, "time", 1f, "delay", 2.5f, "easetype", iTween.EaseType.easeOutBack, "islocal", true));
		iTween.MoveFrom(goback.gameObject, iTween.Hash("z", 1.2f, "time", 1f, "delay", 0f, "easetype", iTween.EaseType.easeOutSine, "islocal", true));
	}

	/// <summary>
	/// Moves the given transform one unit toward negative x in local space.
	/// </summary>
	void ShiftLeft(Transform t) {
		Vector3 pos = t.localPosition;
		pos.x--;
		t.localPosition = pos;
	}
}
