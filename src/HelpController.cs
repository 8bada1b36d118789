/*
 * Runs the help scene. It shows a rotation fullscreen ad on wake, switches between two pages and
 * shows them as "page/total", and fades back to the main menu on Escape or the back button.
 */
using UnityEngine;

public class HelpController : MonoBehaviour {
	public Transform[] panes;
	public TextMesh tm;

	private SceneFade fader;
	private int currentPage = 1;
	private int maxPages = 2;

	// Use this for initialization
	void Awake () {
		fader = GetComponent<SceneFade>();
		AdsHandler.DisplayWithRotation( Keys.placementNameFullscreenRotation, Keys.placementNameFullscreenRotation4 );
	}

	void Start () {
		tm.text = currentPage + "/" + maxPages;
	}
	
	// Update is called once per frame
	void Update () {
		if ( Input.GetKeyDown( KeyCode.Escape ) ) {
			BackToMainAction();
		}
	}

	// Next Page button handler
	void NextPageAction() {
		if ( currentPage == 1 ) {
			// Both directions flip the z of the same two panes, 0 and 2, in opposite order;
			// panes[1] is never touched.
			Helper.FlipLocalCoord (panes[0], "z");
			Helper.FlipLocalCoord (panes[2], "z");
			currentPage = 2;
		} else {
			Helper.FlipLocalCoord (panes[2], "z");
			Helper.FlipLocalCoord (panes[0], "z");
			currentPage = 1;
		}
		tm.text = currentPage + "/" + maxPages;
	}

	void BackToMainAction() {
		fader.FadeOutAndLoad("MainMenu");
	}
}
