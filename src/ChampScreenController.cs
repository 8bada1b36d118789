/*
 * Runs the championship overview screen between matches. Start picks the ChampionshipInfo, either
 * a new one (loaded from save when requested) or the one already in Global. Then, by phase, it
 * fills the group table, knockout ladder and next-match panel and builds rollOrder, the panels
 * shown one at a time. ContinueAction slides in each next panel, and after the last one it saves,
 * prepares the next match and loads the game scene. A finished championship without elimination
 * shows the summary, pays the reward and plays the winner splash.
 */
using UnityEngine;

public class ChampScreenController : MonoBehaviour {
	public TextMesh stageTextMesh, stageTextMeshShadow;
	GameObject goButton;
	public Transform ladderTransform, groupTransform, nextMatchTransform, backToMainConfirmation, eliminatedOverlay, initOverlay;
	Transform currentlyShownTransform;
	public ChampNode[] qNodes, sNodes, fNodes;
	public ChampNode cNode;
	public ChampNationSplash[] groupSplashes;
	public TextMesh[] groupScoreMeshes;
	public TextMesh groupTextMesh;
	public ChampNationSplash[] currentMatchSplashes;
	public CurrPhaseDisplay phaseDisplay;
	public Pulser playerNationIndicator;
	public Camera mainCam;
	ChampionshipInfo championship;
	Transform[] rollOrder;
	int rollOrderState = 0;
	public TextMesh ladderPhaseTextMesh;
	TextMesh[] initOverlayTM;
	SceneFade fader;
	public TextMesh	playerScore, opponentScore;
	public Transform continueButton;
	public WinnerSplash winSplash;
	public GameObject winSplashSphere;
	public AudioSource clickSound;
	
	void Awake() {
		fader = GetComponent(typeof(SceneFade)) as SceneFade;
		initOverlayTM = initOverlay.GetComponentsInChildren(typeof(TextMesh)) as TextMesh[];
		AdsHandler.DisplayWithRotation(Keys.placementNameFullscreenRotation, Keys.placementNameFullscreenRotation4);
	}
	
	// Use this for initialization
	void Start () {
		// Both new-championship states switch gameState to Championship, so opening the scene
		// again in any other state takes the last branch, which reads Global.championship.
		if(Global.gameState == Global.GameState.ChampBeingLoaded) {
			championship = Global.StartNewChampionship();
			championship.Load();
			Global.gameState = Global.GameState.Championship;
		} else if(Global.gameState == Global.GameState.ChampNew) {
			championship = Global.StartNewChampionship(); 
			Global.gameState = Global.GameState.Championship;
		} else {
			championship = Global.championship;	
		}
		
		goButton = GameObject.Find("GoButton");
		
		switch(championship.phase) {
		case ChampionshipInfo.ChampionshipPhase.GroupStage:
			
			stageTextMesh.text = stageTextMeshShadow.text = "Group stage";
			playerScore.renderer.enabled = opponentScore.renderer.enabled = false;
			HideInitOverlay();
			FillGroup();
			FillNextMatch();
			// rollOrderState starts at 0, so the first panel is placed at once without animation.
			rollOrder = new Transform[]{groupTransform, nextMatchTransform};
			RollIn(rollOrder[rollOrderState]);
			break;
		case ChampionshipInfo.ChampionshipPhase.Quarter:
			
			stageTextMesh.text = stageTextMeshShadow.text = "Knockout stage";
			ladderPhaseTextMesh.text = initOverlayTM[0].text = "Quarter-finals!";
			HideInitOverlay();
			
			FillGroup();
			
			if(championship.eliminated) {
				rollOrder = new Transform[]{groupTransform};
			} else {
				// The group table is shown before the ladder only in the first quarter-final
				// round.
				rollOrder = championship.currentRound == 1 ? new Transform[]{groupTransform, ladderTransform, nextMatchTransform} : new Transform[]{ladderTransform, nextMatchTransform};
				FillLadder(1);
				FillNextMatch();
				playerScore.text = "" + championship.roundsWon;
				// currentRound counts the round being played, so rounds lost are currentRound -
				// roundsWon - 1. For example, currentRound 3 and roundsWon 1 show 1.
				opponentScore.text = "" + (championship.currentRound - championship.roundsWon - 1);
			}
			RollIn(rollOrder[rollOrderState]);
			break;
		case ChampionshipInfo.ChampionshipPhase.Semi:
			stageTextMesh.text = stageTextMeshShadow.text = "Knockout stage";
			ladderPhaseTextMesh.text = initOverlayTM[0].text = "Semi-finals!";
			HideInitOverlay();
			FillLadder(2);
			FillNextMatch();
			rollOrder = new Transform[]{ladderTransform, nextMatchTransform};
			RollIn(rollOrder[rollOrderState]);
			break;
		case ChampionshipInfo.ChampionshipPhase.Final:
			
			stageTextMesh.text = stageTextMeshShadow.text = "Knockout stage";
			ladderPhaseTextMesh.text = initOverlayTM[0].text = "Finals!";
			HideInitOverlay();
			
			FillLadder(3);
			FillNextMatch();
			rollOrder = new Transform[]{ladderTransform, nextMatchTransform};
			RollIn(rollOrder[rollOrderState]);
			break;
		case ChampionshipInfo.ChampionshipPhase.Finished:
			if(!championship.eliminated) {
				stageTextMesh.text = stageTextMeshShadow.text = "Summary";
				ladderPhaseTextMesh.text = initOverlayTM[0].text = "Summary";
				FillLadder(4);
				rollOrder = new Transform[]{ladderTransform};
				RollIn(rollOrder[rollOrderState]);
				HideInitOverlay();
				Vector3 localVec = continueButton.localPosition;
				localVec.x = 16;
				continueButton.localPosition = localVec;
				// The continue button moves to x 16, past the x 15 used for hidden panels, and the
				// winner sequence starts three seconds later.
				Invoke("WinnerEvent1", 3);
				
				// Pays 10000, and the player is saved before ChampionshipInfo.Clear runs.
				Global.player.moneys += 10000;
				Global.player.Save();
				
				ChampionshipInfo.Clear();
			}
			break;
		case ChampionshipInfo.ChampionshipPhase.Failed:
			break;
		}
		
		// For an eliminated run, flipping the z sign shows the eliminated overlay, and the
		// continue button's z is flipped too.
		if(championship.eliminated) {
			eliminatedOverlay.localPosition = new Vector3(eliminatedOverlay.localPosition.x, eliminatedOverlay.localPosition.y, -eliminatedOverlay.localPosition.z);
			Helper.FlipLocalCoord(continueButton, "z");
		}
	}
	
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape)) {
			ToggleBackToMain();
		}
	}
	
	void ShowGoButton(float delay) {
		iTween.MoveBy(goButton, iTween.Hash("y", 5, "time", 1, "delay", delay));
	}
	
	void NextMatchSplash() {
	}
	
	void FillGroup() {
		
		groupTextMesh.text = "Group " + championship.groupName;
		// Assumes four group members, four splashes and four score meshes.
		for(int i = 0; i < 4; i++) {
			groupSplashes[i].SetNation(championship.groupMembers[i]);
			groupScoreMeshes[i].text = "" + championship.groupScores[i];
		}
	}
	
	void FillNextMatch() {
		currentMatchSplashes[0].SetNation(championship.playerNation);
		currentMatchSplashes[1].SetNation(championship.currentOpponent);
	}
	
	/// <summary>
	/// Levels add up: 1 fills the quarter-final nodes, 2 adds the semis, 3 adds the final and 4
	/// adds the champion node. The player indicator goes only to the tier matching level, at
	/// playerLadderPos, or to the champion node at 4.
	/// </summary>
	void FillLadder(int level) {
		Nationality[] ladder;
		if(level > 0) {
			ladder = championship.quarter;
			for(int i = 0; i <  ladder.Length; i++) {
				qNodes[i].AddNation(ladder[i]);
			}
			if(level == 1)
				playerNationIndicator.MoveToAndPlay(qNodes[championship.playerLadderPos].transform.position);
		}
		
		if(level > 1) {
			ladder = championship.semi;
			for(int i = 0; i <  ladder.Length; i++) {
				sNodes[i].AddNation(ladder[i]);
			}
			if(level == 2)
				playerNationIndicator.MoveToAndPlay(sNodes[championship.playerLadderPos].transform.position);
		}
		
		if(level > 2) {
			ladder = championship.final;
			for(int i = 0; i <  ladder.Length; i++) {
				fNodes[i].AddNation(ladder[i]);
			}
			if(level == 3)
				playerNationIndicator.MoveToAndPlay(fNodes[championship.playerLadderPos].transform.position);
		}
		
		if(level == 4) {
			cNode.AddNation(championship.playerNation);
			playerNationIndicator.MoveToAndPlay(cNode.transform.position);
		}
		
		// Painting runs only after all nodes are filled, because each node compares its nation
		// with its parent's.
		foreach(ChampNode node in qNodes) {
			node.PaintNode();
		}
		
		foreach(ChampNode node in sNodes) {
			node.PaintNode();
		}
		
		foreach(ChampNode node in fNodes) {
			node.PaintNode();
		}
		
		cNode.PaintNode();
	}
	
	/// <summary>
	/// Instant switch: the previous panel jumps to x 15 and t goes to x 0, both using t's y and z.
	/// </summary>
	void RollIn(Transform t) {
		if(currentlyShownTransform)
			currentlyShownTransform.position = new Vector3(15, t.position.y, t.position.z);
		
		t.position = new Vector3(0, t.position.y, t.position.z);
		currentlyShownTransform = t;
	}
	
	void RollInNext(Transform t) {
		
		// The outgoing panel leaves left to x -15 while the new one slides to x 0, both over one
		// second.
		if(currentlyShownTransform)
			iTween.MoveTo(currentlyShownTransform.gameObject, new Vector3(-15, t.position.y, t.position.z), 1);
		iTween.MoveTo(t.gameObject, new Vector3(0, t.position.y, t.position.z), 1);
		
		currentlyShownTransform = t;
	}
	
	public void ContinueAction() {
		// Each press before the last rollOrder entry shows the next panel, and the press on the
		// last entry saves and leaves for the match.
		if(rollOrderState != rollOrder.Length - 1) {
			RollInNext(rollOrder[++rollOrderState]);
		} else {
			championship.Save();
			championship.InitNextMatch();
			fader.FadeOutAndLoad("GameScene");
		}
	}
	
	public void ToggleBackToMain() {
		// A finished or eliminated run has nothing to confirm, so it exits at once. Otherwise,
		// flipping the z sign shows or hides the confirmation on alternate calls.
		if(Global.championship.phase == ChampionshipInfo.ChampionshipPhase.Finished || Global.championship.eliminated) {
			ExitAction();
		} else {
			backToMainConfirmation.localPosition = new Vector3(backToMainConfirmation.localPosition.x, backToMainConfirmation.localPosition.y, -(backToMainConfirmation.localPosition.z));
		}
	}
	
	public void SaveAndExitAction() {
		Global.championship.Save();
		fader.FadeOutAndLoad("MainMenu");
	}
	
	public void ExitAction() {
		fader.FadeOutAndLoad("MainMenu");
	}
	
	public void HideInitOverlay() {
		if(championship.eliminated) {
			iTween.FadeTo(initOverlay.gameObject, 0, 0);
			initOverlay.collider.enabled = false;
		} else {
			// Fades out after a one-second delay over one second, and the collider is turned off
			// at 1.5 seconds so the overlay stops taking clicks.
			iTween.FadeTo(initOverlay.gameObject, iTween.Hash("amount", 0f, "delay", 1f, "time", 1f));
			Invoke ("DisableOverlayCollider", 1.5f);	
		}
	}

	public void DisableOverlayCollider() {
		initOverlay.collider.enabled = false;
	}
	
	public void WinnerEvent1() {
		
		if(currentlyShownTransform) {
			// Moves the last panel off to the left, puts the player's flag on the winner sphere,
			// and plays the splash one second later.
			iTween.MoveTo(currentlyShownTransform.gameObject, new Vector3(-15, 0, 0), 1);
		}
		
		Nationality n = Global.championship.playerNation;
		winSplashSphere.renderer.material.mainTexture = Resources.Load("Textures/Flags/" + n.flagTextureName, typeof(Texture2D)) as Texture2D;
		winSplashSphere.transform.localRotation = Quaternion.Euler(0, 0, n.displayRotation);
						
		Invoke("WinnerEvent2", 1);
	}
	public void WinnerEvent2() {
		winSplash.PlaySplash();
	}
}
