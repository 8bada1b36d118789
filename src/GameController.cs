/*
 * Runs one shooting scene. Awake picks the match data and measures offsets, and Start places the
 * ball, simulation ball, shooter, camera and, for free kicks, the wall, then sets up the HUD for
 * the match type. A swipe reaches KickAction, which fires the simulation ball and then the real
 * ball and schedules the keeper, camera and timeout checks with Invoke. Ball, keeper and timeout
 * paths all report through BallFinish, which tallies each shot once. It then either resets the
 * shot or, in championship mode, plays the opponent's turn and decides when the match ends. The
 * state field gates these steps, and overlays and HUD groups are switched by negating their local
 * z.
 */
using UnityEngine;

public class GameController : MonoBehaviour {

    private SceneFade fader;
	
	/// <summary>
	/// Set by every KickAction call, even when the shot is refused; FireBall passes it to both
	/// balls.
	/// </summary>
	public Vector2 swipeVector = new Vector2(0.0f, 0.0f);
    public float timeTaken = 0;
    protected int delay = 2;
    /// <summary>
    /// Setup accepts a kick; Fired means a shot is in flight and blocks reset and replay; Finished
    /// and Replay let ResetShot run again.
    /// </summary>
    public enum BallState  { Setup, Firing, Fired, Finished, Replay };
    protected BallState state = BallState.Setup;
    /// <summary>
    /// None and Other get no tally in BallFinish, though the shot still counts in totalBalls.
    /// </summary>
    public enum BallFinishType { None, Miss, Goal, Defended, Other };
    protected BallFinishType currentBallFinish = BallFinishType.None;

    public BallController ball;
    public SimulationBallController sim;
    public KeeperController keeper;
    private ShotInfo shotInfo = null;
    private float replaySpeed = 0.5f;
    public Camera replayCam;
    public Camera mainCam;
	public CameraRotationController camController;

    public int totalBalls = 0;
    public int goals = 0;
	
	public Animation playerModel;
    public Material playerModelUniform;
    public Material keeperModelUniform;
    public Material playerSocks;
    public Material keeperSocks;
	
	private float distanceFromGoal;
	public GoalSplashController goalSplash;
	public MissSplashController missSplash;
	public DefSplashController defSplash;

    public Transform penaltyBallPoint;
    public Transform freeKickArea;
    /// <summary>
    /// Kick spot chosen once in Start; for free kicks it is random, so each scene load gives a new
    /// spot.
    /// </summary>
    private Vector3 ballPoint;
    /// <summary>
    /// Measured in Awake before Start moves the ball, so the camera anchor and shooter keep the
    /// same relative place around the new kick spot.
    /// </summary>
    private Vector3 ballToCamOffset;
    private Vector3 ballToPlayerOffset;

    private MatchInfo matchInfo;

    /// <summary>
    /// Balls per side before a result; HideOpponentOverlay adds five each time the score is level
    /// at this count.
    /// </summary>
    private int maxBalls = 5;
    /// <summary>
    /// Cleared while the opponent's turn plays in championship mode, so ResetAction is ignored
    /// then.
    /// </summary>
    private bool inputReady = true;

    public PaluchControler palec;
    public WallController wall;

    public TextMesh[] stats;
    public TextMesh[] scores;
    public TextMesh[] points;
    public TextMesh[] points2; 

    public Material[] flagMaterial;

    public GameUIButton[] menuButtons;

    /// <summary>
    /// Holds the fire timestamp from Fire until SimBallFinished turns it into elapsed seconds;
    /// MoveKeeper passes it to the keeper.
    /// </summary>
    private float flightTime;

    public AudioSource whistle;
    public AudioSource ballHitSound;
    public AudioSource ballDefendSound;
    public AudioSource ballGateSound;
    public AudioSource clickSound;
    
	public Vector3 ballHitKeeperPos;

    public Transform exitOverlay;
    public Transform cashShopOverlay;
    public Transform cashShopButton;
    public Transform opponentTurnOverlay;
    public Transform helpOverlay;
    public Transform upgradeOverlay;
    public Transform resetMatchOverlay;

    public TextMesh opponentShotResult;

    public TextMesh timeText;
    private bool champMode;
    /// <summary>
    /// True only while a time attack countdown runs; it is set 1.5 seconds after Start and cleared
    /// when the clock runs out.
    /// </summary>
    private bool counttimemode;
    /// <summary>
    /// Seconds left in time attack; starts at 60, and each goal adds one.
    /// </summary>
    private float timecounter;
    public Material countDownMaterial;
	
    public TextMesh ballNumTextMesh;
    public EndgameOverlayController endgameOverlay;
    public TieTextController tieTextController;

    public Material fieldGradientMaterial;

    void Awake() {
		AdsHandler.DisplayWithoutRotation(Keys.placementNameBanner, true);

		ScreenCounter.IncreaseScreenCounterStart();
		AdsHandler.DisplayWithRotation(Keys.placementNameFullscreenRotation, Keys.placementNameFullscreenRotation4);
		
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

		// Taken before Start repositions the ball, so the offsets describe the scene as built.
		ballToCamOffset = ball.transform.position - camController.anchor.transform.position;
		ballToPlayerOffset = ball.transform.position - playerModel.transform.position;

		// Without match data from a menu, a debug match is used so the scene still runs on its
		// own.
		if (Global.matchInfo == null) {
			matchInfo = Global.DebugMatch();
		} else {
			matchInfo = Global.matchInfo;
		}

        champMode = Global.championship != null;
    }

	void Start () {

        // Counts scene loads up to four and then stops increasing.
        if (Global.sceneAddCounter != 4)
        {
            Global.sceneAddCounter++;
        }

		playerModel["kick_part1"].speed = 1.5f;
        playerModel["kick"].speed = 1.5f;

		fader = GetComponent<SceneFade>();
		
        // Free kicks use a random spot and a weaker field gradient, penalties use the penalty
        // mark, and other types keep the ball where the scene has it.
        switch (matchInfo.matchType)
        {
            case MatchInfo.MatchType.FreeKick:
                RandomFreeKickPosition();
                fieldGradientMaterial.SetFloat("_Strength", 0.15f); 
                break;
            case MatchInfo.MatchType.Penalty:
                ballPoint = penaltyBallPoint.position;
                fieldGradientMaterial.SetFloat("_Strength", 0.4f);
                break;
            default:
                fieldGradientMaterial.SetFloat("_Strength", 0.4f);
                ballPoint = ball.transform.position;
                break;
        }

        // Real and simulated balls start at the same point.
        ball.transform.position = sim.transform.position = ballPoint;
        distanceFromGoal = Vector3.Distance(ball.transform.position, keeper.transform.position);
        
        camController.ChangeAnchorPos(ball.transform.position - ballToCamOffset, distanceFromGoal);
		playerModel.transform.position = ball.transform.position - ballToPlayerOffset;

        if (matchInfo.matchType == MatchInfo.MatchType.FreeKick)
        {
            Vector3 pos = wall.transform.position;
            float y = pos.y;

            // Ninety percent of the keeper-to-ball vector sets the wall's facing; the camera
            // rotation uses the same vector with x dropped and y and z negated.
            Vector3 correctedOffset = (ballPoint - keeper.transform.position) * 0.9f;
            wall.transform.rotation = Quaternion.LookRotation(correctedOffset);
            camController.ChangeRotation(Quaternion.LookRotation(new Vector3(0, -correctedOffset.y, -correctedOffset.z)));
            
            // The wall keeps its original height and takes the scaled vector's x and z as its
            // position.
            correctedOffset.y = y;
            wall.transform.position = correctedOffset;
            wall.ChangeMemberNum(2);
        }
        else
        {
            // Other match types have no wall, so its script is turned off.
            wall.enabled = false;
        }

        // A null texture name leaves the uniform without a texture instead of building a load
        // path.
        if (matchInfo.player.uniformTextureName == null) { playerModelUniform.mainTexture = null; }
        else { playerModelUniform.mainTexture = Resources.Load("Textures/Uniforms/" + matchInfo.player.uniformTextureName, typeof(Texture2D)) as Texture2D; }
		playerSocks.color = matchInfo.player.sockColor;

        if (matchInfo.opponent.uniformTextureName == null) { keeperModelUniform.mainTexture = null; }
        else { keeperModelUniform.mainTexture = Resources.Load("Textures/Uniforms/" + matchInfo.opponent.uniformTextureName, typeof(Texture2D)) as Texture2D; }
        keeperSocks.color = matchInfo.opponent.sockColor;
        
        playerModel.Play("idle-2");

        // Each mode negates the local z of three of the four HUD groups and leaves a different one
        // alone: scores in championship, points2 in one-hit, points (the countdown) in time
        // attack, and stats otherwise.
        if (champMode)
        {
            SwapLocalZ(stats[0].transform.parent);
            SwapLocalZ(points[0].transform.parent);
            SwapLocalZ(points2[0].transform.parent);
        }
        else if(matchInfo.matchType == MatchInfo.MatchType.OneHitChallenge)
        {
            SwapLocalZ(stats[0].transform.parent);
            SwapLocalZ(scores[0].transform.parent);
            SwapLocalZ(points[0].transform.parent);
        }
        else if (matchInfo.matchType == MatchInfo.MatchType.TimeAttackChallenge)
        {
            SwapLocalZ(stats[0].transform.parent);
            SwapLocalZ(scores[0].transform.parent);
            SwapLocalZ(points2[0].transform.parent);
            // The label starts at the full 60 seconds; Update only counts down once
            // setTimeCounterTrue runs.
            points[0].text = "" + 60; 
            timecounter = 60;
            counttimemode = false;
        }
        else
        {
            SwapLocalZ(scores[0].transform.parent);
            SwapLocalZ(points[0].transform.parent);
            SwapLocalZ(points2[0].transform.parent);
        }

        flagMaterial[0].mainTexture = Resources.Load("Textures/Flags/" + matchInfo.player.flagTextureName, typeof(Texture2D)) as Texture2D;
        flagMaterial[1].mainTexture = Resources.Load("Textures/Flags/" + matchInfo.opponent.flagTextureName, typeof(Texture2D)) as Texture2D;
		
        ballNumTextMesh.text = "BALL 1";

        // Root and child alphas start at zero, so the later FadeTo 0.8 fades the opponent overlay
        // in from invisible.
        opponentTurnOverlay.renderer.material.color = new Color(0, 0, 0, 0);
        foreach (Transform t in opponentTurnOverlay)
        {
            Color c = t.renderer.material.color;
            c.a = 0.0f;
            t.renderer.material.color = c;
        }

        if (matchInfo.matchType == MatchInfo.MatchType.FreeKick)
        {
            // Global.czyPalec is set to 1 after the first scheduling, so FingerOn is scheduled
            // only while that flag is 0.
            if(Global.czyPalec == 0){
                palec.Invoke("FingerOn", 0.5f);
                Global.czyPalec = 1;
            }
        }
        else
        {
            // Non-free-kick shots start with the run-up, and the camera move and countdown start
            // are delayed to follow it.
            playerModel.Play("kick");
            Invoke("setMainCamera", 1f);
            if (Global.czyPalec == 0)
            {
                palec.Invoke("FingerOn", 1.5f);
                Global.czyPalec = 1;
            }

            // Scheduled for every non-free-kick type, but Update reads the flag only in time
            // attack.
            Invoke("setTimeCounterTrue", 1.5f);
        }
	}

    void setTimeCounterTrue()
    {
        counttimemode = true;
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            BackToMainAction();
        }

        if ((matchInfo.matchType == MatchInfo.MatchType.TimeAttackChallenge) && (counttimemode == true))
        {
            CountDownTime();
        }
    }

    void CountDownTime()
    {
        // When the exit overlay sets timeScale to zero, deltaTime is zero and the clock holds.
        timecounter -= Time.deltaTime;
        // The -0.01 margin lets the display reach zero before the game ends; for example, 7.5
        // seconds shows as 07.50.
        if (timecounter > -0.01f)
        {
            points[0].text = string.Format("{0:00.00}", timecounter);

            // Bands: above 25 is green, above 10 up to 25 is yellow (after the first branch the <
            // 26 test excludes nothing), and 10 or less is orange.
            if (timecounter > 25)
            {
                countDownMaterial.color = Color.green;
            }
            else if (timecounter > 10 && timecounter < 26)
            {
                countDownMaterial.color = Color.yellow;
            }
            else
            {
                countDownMaterial.color = new Color(1f, 0.5f, 0f);
            }
        }
        else
        {
            // Clearing counttimemode stops Update calling this again, so FinishGame runs once from
            // the clock.
            points[0].text = "00:00";
            counttimemode = false;
            FinishGame();
        }
    }

	void setMainCamera()
	{
		iTween.MoveTo(mainCam.gameObject, iTween.Hash("position",mainCam.transform.localPosition,  "time", 1, "easetype", iTween.EaseType.easeOutCubic, "space", "world"));
        // Moves the main camera one unit along its local z over one second with cubic ease-out.
        iTween.MoveTo(mainCam.gameObject, iTween.Hash("position",new Vector3(mainCam.transform.localPosition.x, mainCam.transform.localPosition.y, mainCam.transform.localPosition.z + 1),  "time", 1, "easetype", iTween.EaseType.easeOutCubic, "space", "world", "islocal", true));
		
	}

    void StopPlayer(){
		playerModel.Stop();
	}

	public void Fire(){
		ball.ReadyToFire(true);

        // Fired makes BallFinish accept results from the timers scheduled below, and it blocks
        // ResetShot and ReplayLast until the shot ends.
        state = BallState.Fired;
        sim.transform.position = ball.transform.position;

        // Free kicks play the full kick clip and wait two seconds; other shots wait half a second
        // and play kick_part1, matching the keeper and camera delays in FireBall.
        if (matchInfo.matchType == MatchInfo.MatchType.FreeKick)
        {
            Invoke("SimulationEnd", 2f);
            playerModel.Play("fullkick");
            Invoke("FadeAnimToIdle", playerModel.GetClip("fullkick").length);
        }
        else
        {
            Invoke("SimulationEnd", 0.5f);
            Invoke("PlayShooter", 0.5f);
            Invoke("FadeAnimToIdle", playerModel.GetClip("kick_part1").length);
        }

        // A start timestamp for now; SimBallFinished later subtracts it.
        flightTime = Time.time;

        whistle.Play();
		
		FireBall();
	}

    void PlayShooter()
    {
        playerModel.Play("kick_part1");
    }
	
	void MoveKeeper(){
		keeper.MoveToShotPosition(flightTime);
	}

	/// <summary>
	/// Fires the simulation ball and then the real ball on the same frame with the same swipe data
	/// (last argument 0 and 1). The keeper and camera start after the same wind-up delay Fire uses.
	/// </summary>
	void FireBall () {
		// first simulate shot
		sim.Fire(swipeVector, timeTaken, 0);
		
		/////// THEN FIRE FACTUAL BALL
		ball.Fire(swipeVector, timeTaken, 1);

        if (matchInfo.matchType == MatchInfo.MatchType.FreeKick)
        {
            Invoke("MoveKeeper", 2f);
            camController.Invoke("MoveOnShot", 2f);
        }
        else {
            Invoke("MoveKeeper", 0.5f);
            camController.Invoke("MoveOnShot", 0.5f);
        }
			
		ballHitSound.Play();
	}

	void SimulationEnd(){
		// After five seconds an unfinished shot counts as a miss, and after one second a ball that
		// has not moved forward counts as a miss too; BallFinish cancels both.
		Invoke("ShotTimeout", 5);
		FireForReal();
		
        Invoke("CheckBallPosition", 1);
	}

    public void BallFinish(BallFinishType finishType) {
        // Only the first report per shot counts: timeouts, position checks and keeper checks can
        // all call this, and switching to Finished turns later calls away.
        if (state == BallState.Fired)
        {
            CancelInvoke("ShotTimeout");
            CancelInvoke("CheckBallPosition");

            totalBalls++;
            state = BallState.Finished;
			
			// A ball that touched the keeper and then went wide counts as a save, not a miss.
			if(finishType == BallFinishType.Miss && keeper.gotHitByBall)
				finishType = BallFinishType.Defended;

            switch (finishType)
            {
                case BallFinishType.Miss:
                    // In one-hit challenge the first miss ends the game.
                    if (matchInfo.matchType == MatchInfo.MatchType.OneHitChallenge)
                    {
                        FinishGame();
                    }
                    
                    // Challenge modes skip the miss and save splashes.
                    if(matchInfo.matchType != MatchInfo.MatchType.TimeAttackChallenge && matchInfo.matchType != MatchInfo.MatchType.OneHitChallenge)
                        missSplash.PlaySplash();

                    matchInfo.ballsMissed += 1;
                    Global.player.totalBallsMissed += 1;
                    break;
                case BallFinishType.Goal:
                    goals++;

                    matchInfo.ballsGoal += 1;
                    if (matchInfo.matchType != MatchInfo.MatchType.TimeAttackChallenge)
                    {
                        goalSplash.PlaySplash();
                    }
                    else
                    {
                        // Time attack goals add one second instead of a splash; the bonus label
                        // rises one unit over 1.5 seconds, then MoveTimeText shifts it ten units
                        // up.
                        timecounter += 1;
                        timeText.transform.position = ball.transform.position;
                        iTween.MoveBy(timeText.gameObject, iTween.Hash("y", 1, "time", 1.5f, "easetype", iTween.EaseType.easeOutSine, "islocal", true));
                        Invoke("MoveTimeText", 1.5f);
                    }

                    Global.player.totalBallsGoal += 1;
					
                    break;
                case BallFinishType.Defended:
                    
                    if (matchInfo.matchType == MatchInfo.MatchType.OneHitChallenge)
                    {
                        FinishGame();
                    }
                    matchInfo.ballsDefended += 1;

                    if (matchInfo.matchType != MatchInfo.MatchType.TimeAttackChallenge && matchInfo.matchType != MatchInfo.MatchType.OneHitChallenge)
                        defSplash.PlaySplash();

                    Global.player.totalBallsDefended += 1;
					
					break;
            }
			
            UpdateStats();
            // The goal count feeds three HUD texts, so whichever group the mode leaves in place is
            // current.
            scores[0].text = "" + matchInfo.ballsGoal;
            points2[0].text = "" + matchInfo.ballsGoal;
            points[1].text = "" + matchInfo.ballsGoal;

            if (finishType == BallFinishType.Goal){
                MakeReplayAvailable();
            }

            // The opponent's turn follows: input is blocked, the overlay fades to 0.8 after two
            // seconds, and the result text starts nearly invisible so OpponentShot can grow it at
            // 3.1 seconds.
            if (champMode)
            {
                inputReady = false;
                SwapLocalZ(opponentTurnOverlay);
                iTween.FadeTo(opponentTurnOverlay.gameObject, iTween.Hash("amount", 0.8f, "time", 1.0f, "delay", 2.0f));
                opponentShotResult.transform.localScale = new Vector3(0.0001f, 0.0001f, 0.0001f);
                Invoke("OpponentShot", 3.1f);
            }
            else
            {
                // Without an opponent turn, the next shot is set up two seconds later.
                Invoke("ResetShot", 2);
            }
        }
    }

    void MoveTimeText()
    {
        timeText.transform.position = new Vector3(timeText.transform.position.x, timeText.transform.position.y + 10, timeText.transform.position.z);
    }

    public void ResetShot(){
		// Ignored while a shot is in flight; otherwise it restores normal time, puts the balls and
		// keeper back, and cancels pending shot timers so none fires into the new shot.
		if(state != BallState.Fired){
			Debug.Log("GC: Reset");
			camController.Reset(false);
			
			if(matchInfo.matchType == MatchInfo.MatchType.FreeKick){
				playerModel.Play("idle-2");
			} else {
				playerModel.Play("idle");
			}
			
			state = BallState.Setup;
			
			// Undoes the replay slowdown and any pause.
			Time.timeScale = 1;
			
			ball.BallReset();
			ball.ReadyToFire(false);
			
			sim.BallReset();
			sim.transform.position = ball.transform.position;
			
			keeper.Reset(true);
			
			CancelInvoke("ShotTimeout");
			CancelInvoke("CheckBallPosition");
            CancelInvoke("FadeAnimToIdle");
            CancelInvoke("FireWithoutCam");
			goalSplash.CancelInvoke("CamShake");
		}
    }

    public void ReplayLast() {
        if (state != BallState.Fired)
        {
            Debug.Log("GC: Replay");
            CancelInvoke("FadeAnimToIdle");
            CancelInvoke("ShotTimeout");
			camController.Reset(true);
			
			// Half speed; Invoke follows timeScale, so the two-second Invoke below takes four real
			// seconds.
			Time.timeScale = replaySpeed;
			ball.BallReset();

            state = BallState.Replay;
			Invoke("FireWithoutCam", 2);
			// Swaps to the replay camera; StopReplay swaps back.
			mainCam.enabled = false;
            replayCam.enabled = true;
            playerModel.Stop();
			playerModel.Play("kick_part1");
            
			keeper.Reset(false);
			
			
        }
    }

    public void StopReplay() {
        Time.timeScale = 1;
        replayCam.enabled = false;
        mainCam.enabled = true;
        // State is Replay here, so ResetShot's guard lets it run.
        ResetShot();
    }

    void OpponentShot() {
        // Integer Range excludes the upper bound, so penalties score one time in three and other
        // types one in four.
        bool scored = matchInfo.matchType == MatchInfo.MatchType.Penalty ? (Random.Range(0, 3) == 0) : (Random.Range(0, 4) == 0);

        // Challenge modes override this with one in three; the check reads Global.matchInfo, not
        // the local matchInfo.
        if (Global.matchInfo.matchType == MatchInfo.MatchType.OneHitChallenge || Global.matchInfo.matchType == MatchInfo.MatchType.TimeAttackChallenge)
        {
            scored = Random.Range(0, 3) == 0;
        }

        if (scored)
        {
            opponentShotResult.renderer.material.color = Color.red;
            opponentShotResult.text = "SCORED!";
            // Pre-increment stores and shows the new opponent total in one step.
            scores[1].text = "" + (++matchInfo.opponentGoals);
        }
        else
        {
            opponentShotResult.renderer.material.color = Color.green;
            opponentShotResult.text = "MISSED!";
        }

        // Grows the result text from the near-zero scale set in BallFinish.
        iTween.ScaleTo(opponentShotResult.gameObject, iTween.Hash("x", 0.013f, "y", 0.013f, "z", 0.013f, "time", 2f, "easetype", iTween.EaseType.easeOutBack));

        // The fade-out starts after three seconds, and HideOpponentOverlay runs one second after
        // that.
        Invoke("FadeOutOpponentOverlay", 3);
    }

    void FadeOutOpponentOverlay() {
        iTween.FadeTo(opponentTurnOverlay.gameObject, 0, 1f);
        Invoke("HideOpponentOverlay", 1);
    }

    void HideOpponentOverlay() {
        // Input is allowed again, and the overlay's z is negated back.
        inputReady = true;
        SwapLocalZ(opponentTurnOverlay);

        int ballsShot = matchInfo.TotalBalls();
				
        // When the count reaches maxBalls, a level score adds five more balls. For example, 2–2
        // after 5 gives maxBalls 10 and the label BALL 6; any other score ends the game.
        if (ballsShot == maxBalls)
        {
            if (matchInfo.ballsGoal == matchInfo.opponentGoals)
            {
                maxBalls += 5;
                tieTextController.PlayTie(maxBalls);

                ballNumTextMesh.text = "BALL " + (ballsShot + 1);
                Invoke("ResetShot", 1);
            }
            else
            {
                FinishGame();
            }
        }
        else {
            ballNumTextMesh.text = "BALL " + (ballsShot + 1);
            Invoke("ResetShot", 1);
        }
    }

    void ShotTimeout() {
        Debug.Log("GC: ShotTimeout");
        BallFinish(BallFinishType.Miss);
    }

    void CheckBallPosition() {
        // Runs one second after SimulationEnd; a ball that still has not moved forward counts as a
        // miss.
        if (!ball.HasMovedForward())
        {
            BallFinish(BallFinishType.Miss);
        }
    }

    void FireForReal() {
        ballHitSound.Play();
    }

    void FadeAnimToIdle() {
        playerModel.CrossFade("idle", 2f);
    }

    void RandomFreeKickPosition(){
        // Each axis gets a random sign times a random fraction of the area's scale, so the spot
        // lies within plus or minus localScale of the centre; centre x 0, scale 4, sign -1 and
        // value 0.5 give x = -2.
        ballPoint = new Vector3(
            freeKickArea.position.x + (((Random.Range(0, 2) == 0) ? -1 : 1) * Random.value * freeKickArea.localScale.x),
            freeKickArea.position.y,
            freeKickArea.position.z + (((Random.Range(0, 2) == 0) ? -1 : 1) * Random.value * freeKickArea.localScale.z)
        );
    }

    public void SimBallFinished() {
		// Turns the timestamp from Fire into seconds of flight; fired at 10.0 and finished at 10.8
		// gives 0.8.
		flightTime = Time.time - flightTime;
    }

    void UpdateStats() {
        stats[0].text = "" + matchInfo.ballsGoal;
        stats[1].text = "" + matchInfo.ballsDefended;
        stats[2].text = "" + matchInfo.ballsMissed;
    }

    void MakeReplayAvailable() {
        //disabled for now
    }

    public void KickAction(Vector2 swipeVector, float timeTaken){
        // The swipe is stored on every call, but the time and the shot only in Setup, so swipes
        // during flight or replay fire nothing.
        this.swipeVector = swipeVector;
        if (state == BallState.Setup)
        {
            this.timeTaken = timeTaken;
            clickSound.Play();
            Fire();
        }
    }

    void ResetAction() {
        if (inputReady)
        {
            SwapLocalZ(resetMatchOverlay);
        }
    }

    void ReplayAction() {
        //not used yet
    }

    void ToggleExitOverlay() {
        clickSound.Play();
        // Negating z flips the overlay and x and y go to zero; a z that ends non-negative pauses
        // with timeScale 0, and a negative z resumes. Escape reaches here through
        // BackToMainAction.
        exitOverlay.localPosition = new Vector3(0, 0, -exitOverlay.localPosition.z);
        Time.timeScale = exitOverlay.localPosition.z < 0 ? 1 : 0;
    }

    public void BackToMainAction() {
        ToggleExitOverlay();
    }

    void BackToMainConfirmAction() {
        clickSound.Play();
		
		Global.player.SendScore();

        fader.FadeOutAndLoad("MainMenu");

        // Restores time in case the exit overlay had paused it.
        Time.timeScale = 1;
    }

    void BackToChampAction() {
        clickSound.Play();

        // Challenges go back to the main menu; other matches report both scores to the
        // championship before loading its scene.
        if (matchInfo.matchType == MatchInfo.MatchType.OneHitChallenge || matchInfo.matchType == MatchInfo.MatchType.TimeAttackChallenge)
        {
            fader.FadeOutAndLoad("MainMenu");
        }
        else
        {
            Global.championship.AdvancePhase(matchInfo.ballsGoal, matchInfo.opponentGoals);
            Global.player.SendScore();

            fader.FadeOutAndLoad("ChampionshipScene");
        }
    }

    public void BallHitKeeper(){
        // Stores where the ball met the keeper; if one second later it has not moved forward from
        // there, the shot is a save.
        Invoke("CheckIfBallIsStillGoing", 1);
		ballHitKeeperPos = ball.transform.position;
    }

    void CheckIfBallIsStillGoing(){
        if (!ball.HasMovedForwardFrom(ballHitKeeperPos))
        {
            BallFinish(BallFinishType.Defended);
        }
    }

    void FinishGame() {
        // The rating prompt loads unless the disableApprater preference is nonzero.
        if (PlayerPrefs.GetInt("disableApprater",0) == 0)
            AppRate.Load();
		
		ScreenCounter.IncreaseScreenCounterEnd();
        matchInfo.FinishMatch();
        // Each challenge mode has its own end overlay, and all other types share one.
        if (matchInfo.matchType == MatchInfo.MatchType.OneHitChallenge)
        {
            endgameOverlay.PlayOverlayOneHitChallenge();
        }
        else if (matchInfo.matchType == MatchInfo.MatchType.TimeAttackChallenge)
        {
            endgameOverlay.PlayOverlayTimeAttackChallenge();
        }
        else
        {
            endgameOverlay.PlayOverlay();
        }
    }

    void SwapLocalZ(Transform t) {
        // Used throughout to toggle overlays and HUD groups; calling it twice restores the
        // original position.
        t.localPosition = new Vector3(t.localPosition.x, t.localPosition.y, -t.localPosition.z);
    }

    void GoToCashShopAction() {
        // Waits one second before leaving.
        Invoke("GoToCashShopConfirmAction", 1f);
    }

    void GoToCashShopConfirmAction() {
        clickSound.Play();

        // Records the current level index in Global before loading the shop.
        Global.jumpedToShopFromScene = Application.loadedLevel;
        fader.FadeOutAndLoad("CashShopScene");
    }

    void HideHelpAction() {
        SwapLocalZ(helpOverlay);
        // Save writes the flag immediately, so it persists across sessions.
        PlayerPrefs.SetInt("HelpShown", 1);
        PlayerPrefs.Save();
    }

    void UpgradeAction() {
        SwapLocalZ(upgradeOverlay);
    }

    void GoToUpgradeConfirmation() {
        fader.FadeOutAndLoad("ShopScene");
    }

    void ResetMatchConfirmation() {
        // Resets the match data, then reloads GameScene.
        matchInfo.ResetMatch();
        fader.FadeOutAndLoad("GameScene");
    }
}
