/*
 * Plays the championship win splash. It hides the back button, flips its local z, and grows, spins
 * and fades in the trophy over three seconds. The texts fade in after four seconds, then the
 * camera shakes and particles play. Five seconds later it asks the ChampScreenController to run
 * ToggleBackToMain.
 */
using UnityEngine;

public class WinnerSplash : MonoBehaviour {

	public GameObject trophy;
	public GameObject backButton;
	public ParticleSystem particles;
	public TextMesh[] tms;
	
	private ChampScreenController control;

	// Use this for initialization
	void Awake () {
		tms = GetComponentsInChildren<TextMesh>();
	}

	void Start() {
		control = FindObjectsOfType(typeof(ChampScreenController))[0] as ChampScreenController;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void PlaySplash() {
		backButton.SetActive(false);
		Helper.FlipLocalCoord(transform, "z");
		iTween.ScaleFrom(trophy, trophy.transform.localScale * 5, 3);
		iTween.RotateBy(trophy, new Vector3(0, 0, 2), 3);
		iTween.FadeFrom(trophy, 0, 3);
		foreach (TextMesh tm in tms) {
			iTween.FadeFrom(tm.gameObject, iTween.Hash("amount", 0f, "time", 1f, "delay", 4f));
		}

		Invoke("PartTwo", 3);
	}

	private void PartTwo() {
		iTween.ShakePosition(Camera.main.gameObject, new Vector3(0.1f, 0.1f, 0.1f), 3);
		particles.Play();

		Invoke("BackToMainMenu", 5);
	}

	private void BackToMainMenu() {
		control.Invoke("ToggleBackToMain", 0);
	}
}
