/*
 * Runs the nation picker. It paints the flag nodes from Global.nations and locks all but the first
 * two unless a purchase was made. The clicked nation is marked with the pulser and its uniform
 * texture, and the mode title and continue label follow Global.gameState. ContinueAction either
 * stores the player's nation and loads the championship scene, or picks a random opponent, starts
 * a match of the matching type and loads the game scene.
 */
using UnityEngine;

public class NationPickController : MonoBehaviour
{
		public NationPickNode[] nodes;
		public Pulser pulser;
		public Nationality selectedNation;
		public Nationality playerNation;
		public Vector3 playerNationNodePosition;
		/// <summary>
		/// True once a nation is picked; ContinueAction does nothing while it is false.
		/// </summary>
		private bool nationSelected = false;
		public Material uniformMaterial;
		public Transform continueButton;
		public TextMesh nameMesh;
		public TextMesh title;
		public TextMesh modeTitle;
		public TextMesh backText;
		public TextMesh continueText;
		/// <summary>
		/// True while players pick their own nation; SelectNation stores the node position only
		/// then.
		/// </summary>
		bool pickingPlayer;
		private SceneFade fader;
		
	public GameObject premiumShopButton;
	public Transform lockedOverlay;

	void Awake()
	{
		AdsHandler.DisplayWithRotation( Keys.placementNameFullscreenRotation, Keys.placementNameFullscreenRotation4 );
	}

		// Use this for initialization
		void Start ()
		{
				fader = GetComponentInChildren<SceneFade> ();
				nodes [0].PaintNation (Global.nations [0], this);
				nodes [1].PaintNation (Global.nations [1], this);
		// Without a purchase, nodes from index 2 on take no clicks and the lock overlay sits at
		// local (0, 0, 10). UnlockEverything moves it to x 50.
		if( Global.purchaseDone == false ){
			for(int i = 2; i < Global.nations.Length && i < nodes.Length; i++){
				if(nodes[i].collider){
					nodes[i].collider.enabled = false;
				}
			}
			lockedOverlay.localPosition = new Vector3( 0f, 0f, 10f );
		}

				// Locked nodes are still painted with their flags. Both loops stop at the shorter
				// of nations and nodes.
				for(int i = 2; i < Global.nations.Length && i < nodes.Length; i++){
					nodes[i].PaintNation( Global.nations[i], this );
				}

				pickingPlayer = true;		
				uniformMaterial.mainTexture = null;

		
				// Free kick and penalty modes keep whatever labels the scene already has.
				if (Global.gameState == Global.GameState.ChampNew) {
						continueText.text = "Play!";
						modeTitle.text = " New\nChampionship";
				} else if (Global.gameState == Global.GameState.OneHitChallenge) {
						continueText.text = "Play!";
						modeTitle.text = " One Hit\nChallenge";
				} else if (Global.gameState == Global.GameState.TimeAttackChallenge) {
						continueText.text = "Play!";
						modeTitle.text = " Time Attack\nChallenge";
				}

		if( Global.purchaseDone ){
			UnlockEverything();
		}
		
				// Starts with the first nation selected, so Continue works at once.
				SelectNation (nodes [0]);

		}
	
		// Update is called once per frame
		void Update ()
		{
				if (Input.GetKeyDown (KeyCode.Escape)) {
						BackAction ();	
				}
		}
	
		public void ApplyTexture ()
		{
				// Only a null name takes the warning branch. A name with no matching resource also
				// ends with a null texture, because casting a null Load result gives null.
				if (selectedNation.uniformTextureName != null) {
		uniformMaterial.mainTexture = (Texture2D) Resources.Load("Textures/Uniforms/" + selectedNation.uniformTextureName, typeof(Texture2D));
				}
				else {
						Debug.LogWarning ("No uniform texture for " + selectedNation.name);
						uniformMaterial.mainTexture = null;
				}
		}

		public void SelectNation (NationPickNode npnode)
		{
				nationSelected = true;
				selectedNation = npnode.nation;
				ApplyTexture ();
				nameMesh.text = selectedNation.name;
				pulser.MoveToAndPlay (npnode.transform.position);
				if (pickingPlayer)
						playerNationNodePosition = npnode.transform.position;
		}

		void BackAction ()
		{
				fader.FadeOutAndLoad ("MainMenu");
		}

		void PickOpponent ()
		{
				// Clears the selection and the pulser so the next click picks an opponent. The
				// player's stored node position is kept for BackToPickingPlayer.
				pickingPlayer = false;
				nationSelected = false;
				pulser.Reset ();
				uniformMaterial.mainTexture = null;
				title.text = "Choose your opponent";
				nameMesh.text = string.Empty;
				continueText.text = "Play!";
		}

		void BackToPickingPlayer ()
		{
				// Restores the player's earlier pick from playerNation and the stored node
				// position.
				pulser.MoveToAndPlay (playerNationNodePosition);
				pickingPlayer = true;
				nationSelected = true;
				selectedNation = playerNation;
				ApplyTexture ();
				title.text = "Choose your nation";
				nameMesh.text = playerNation.name;
				continueText.text = "Next";
		}

	public void UnlockEverything(){
		// x 50 moves the lock overlay away from its locked spot at x 0.
		lockedOverlay.localPosition = new Vector3( 50f, 0f, 10f );
		for(int i = 2; i < Global.nations.Length && i < nodes.Length; i++){
			if(nodes[i].collider){
				nodes[i].collider.enabled = true;
			}
		}
	}

		void ContinueAction() {
		if (nationSelected && pickingPlayer) {
			if (Global.gameState == Global.GameState.ChampNew) {
						Global.player.currentNation = selectedNation;
						fader.FadeOutAndLoad ("ChampionshipScene");
			}
		 else if (Global.gameState == Global.GameState.OneHitChallenge) {
						// Integer Random.Range excludes the upper bound, so opponentIndex runs
						// from 0 to nations - 1. It indexes nodes, so the opponent can be the
						// player's own nation.
						int nationCount = Global.nations.Length;
						int opponentIndex = UnityEngine.Random.Range (0, nationCount);
		
						playerNation = selectedNation;
						selectedNation = nodes [opponentIndex].nation;
							
						Global.StartNewMatch (playerNation, selectedNation, MatchInfo.MatchType.OneHitChallenge, 0);
								
		
				fader.FadeOutAndLoad("GameScene");
		}
				else if (Global.gameState == Global.GameState.TimeAttackChallenge) {
						int nationCount = Global.nations.Length;
						int opponentIndex = UnityEngine.Random.Range (0, nationCount);
		
						playerNation = selectedNation;
						selectedNation = nodes [opponentIndex].nation;
							
						Global.StartNewMatch (playerNation, selectedNation, MatchInfo.MatchType.TimeAttackChallenge, 0);
								
		
				fader.FadeOutAndLoad("GameScene");
		} else {
						int nationCount = Global.nations.Length;
						int opponentIndex = UnityEngine.Random.Range (0, nationCount);
		
						playerNation = selectedNation;
						selectedNation = nodes [opponentIndex].nation;
							
						// Any other state counts as a penalty match unless it is FreeKick.
						Global.StartNewMatch (playerNation, selectedNation, Global.gameState == Global.GameState.FreeKick ? MatchInfo.MatchType.FreeKick : MatchInfo.MatchType.Penalty, 0);
								
		
				fader.FadeOutAndLoad("GameScene");
		}
		
		}
		
	}
}
