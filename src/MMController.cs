/*
 * Drives the main menu by swapping between four button groups (main, free, championship,
 * challenge). Each switch spins the main bar, changes the title and sends button actions to scene
 * loads through the fader. Buttons call the Action methods by name through Invoke, gated by
 * readyForInput, which RollIn sets back to true at once. Escape on the main menu shows an exit ad
 * and quits three seconds later; elsewhere it returns to the main menu.
 */
using UnityEngine;

public class MMController : MonoBehaviour {
	public GameObject mainBar;
	public GameObject plane;
	private float 	  menuOffset = -25;
	public bool 	  readyForInput;

	public bool 	  canLoad;
	private string 	  newTitleText;
	private SceneFade fader;
	public AudioSource clickSound;
	
	public GameObject[] main;
	public GameObject[] freeMode;
	public GameObject[] champMode;
	public GameObject[] challengeMode;
	
	public GameObject[] currentMenu;
	
	public TextMesh title;
	
	void Awake() {
		// If no championship can be loaded, the load button in champMode[1] takes no clicks and
		// its child renderers are hidden. LoadChampAction also checks canLoad.
		canLoad = Global.CanLoadChampionship();
		if (!canLoad) {
			champMode[1].collider.enabled = false;
			foreach(Transform t in champMode[1].transform) {
				if (t.renderer)
					t.renderer.enabled = false;
			}
		}
		fader = GetComponentInChildren<SceneFade>();
		Global.championship = null;
	}

	// Use this for initialization
	void Start () {
		Debug.Log("Start MMController");
		AdsHandler.DisplayWithoutRotation( Keys.placementNameBanner, true );

		if(Global.entry == false){

			AdsHandler.Display( Keys.placementNameFullscreenMenu );
		}else{

			AdsHandler.Display( Keys.placementNameFullscreenEntry );
			Debug.Log("Global menu Entry Adv");
		}

		currentMenu = main;
		readyForInput = false;
		RollIn();
	}

	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape)) {
			// On the main menu the quit waits three seconds, which gives the exit ad time to show.
			// A cached ad is shown directly; otherwise it is cached and then displayed.
			if (currentMenu == main) {
				if( AdsHandler.IsFullscreenCached( Keys.placementNameFullscreenExit ) ){
					Debug.Log( "Exit Ad is Cached: DisplayAds" );
					AdsHandler.DisplayWithoutRotation( Keys.placementNameFullscreenExit, false );
				}else{
					Debug.Log( "Exit Ad is not Cached: Cache&DisplayAd" );
					AdsHandler.CacheAndDisplayAd( Keys.placementNameFullscreenExit );
				}
				Invoke("CloseApplication", 3f);
			}
			else if (readyForInput) {
				SwitchTo("Main");
			}
		}
	}
	
	void CloseApplication() {
		Debug.Log("Closing Application");
		Application.Quit();
	}

	void Ready() {
		readyForInput = true;
	}

	void RollOut() {
		readyForInput = false;
		for (int i = 0; i < currentMenu.Length; i++) {
			currentMenu[i].SetActive(false);
		}
	}

	void RollIn() {
		readyForInput = false;
		for (int i = 0; i < currentMenu.Length; i++) {
			currentMenu[i].SetActive(true);
		}
		// Input is enabled right away, not when the spin ends.
		Ready();
	}

	void SpinStop() {
		Debug.Log("Spin stopped");
		// Called as the oncomplete of the RotateBy tween in RotateAndChangeText.
		mainBar.transform.rotation = Quaternion.identity;
	}

	void SwitchTo(string menu) {
		RollOut();
		// An unknown menu name leaves currentMenu unchanged, so RollIn shows again the groups that
		// RollOut just hid.
		switch(menu) {
		case "Main":
			currentMenu = main;
			RotateAndChangeText(2.25f, string.Empty);
			break;
		case "Free":
			currentMenu = freeMode;
			RotateAndChangeText(3, "Free Mode");
			break;
		case "Champ":
			currentMenu = champMode;
			RotateAndChangeText(3, "Championship");
			break;
		case "Challenge":
			currentMenu = challengeMode;
			RotateAndChangeText(3, "Challenge");
			break;
		}
		RollIn();
	}

	void RotateAndChangeText(float time, string newText) {
		// In iTween, RotateBy x = 1 is one full turn about x. The title changes 0.25 s in, while
		// the bar is still spinning.
		iTween.RotateBy(mainBar, iTween.Hash("x", 1f, "time", time, "oncomplete", "SpinStop", "oncompletetarget", gameObject));
		newTitleText = newText;
		Invoke("ChangeTitle", 0.25f);
	}

	void ChangeTitle() {
		title.text = newTitleText;
	}

	void ChampAction() {
		SwitchTo("Champ");
	}

	void FreeAction() {
		SwitchTo("Free");
	}

	void ChallengeAction() {
		SwitchTo("Challenge");
	}

	void BackAction() {
		SwitchTo("Main");
	}

	void ShopAction() {
		fader.FadeOutAndLoad("ShopScene");
	}

	void AboutAction() {
		fader.FadeOutAndLoad("AboutScene");
	}

	void FreeKickAction() {
		Global.gameState = Global.GameState.FreeKick;
		fader.FadeOutAndLoad("CountryPickScene");
		
	}

	void PenaltyKickAction() {
		Global.gameState = Global.GameState.PenaltyKick;
		fader.FadeOutAndLoad("CountryPickScene");
	}

	void TimeAttackAction() {
		Global.gameState = Global.GameState.TimeAttackChallenge;
		fader.FadeOutAndLoad("CountryPickScene");
	}

	void OneHitAction() {
		Global.gameState = Global.GameState.OneHitChallenge;
		fader.FadeOutAndLoad("CountryPickScene");
	}

	void NewChampAction() {
		Global.gameState = Global.GameState.ChampNew;
		fader.FadeOutAndLoad("CountryPickScene");
	}

	void LoadChampAction() {
		// Does nothing when no championship can be loaded.
		if (canLoad) {
			Global.gameState = Global.GameState.ChampBeingLoaded;
			fader.FadeOutAndLoad("ChampionshipScene");
		}
	}

	void HelpAction() {
		fader.FadeOutAndLoad("HelpScene");
	}

	void PremiumAction() {
		fader.FadeOutAndLoad("CashShopScene");
	}
}
