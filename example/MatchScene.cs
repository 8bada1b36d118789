// The match. Goal line at z = 0 (opening x -2.5..2.5, y 0..2), keeper just in front of it, penalty spot at z = -6,
// free kicks from around z = -21. The main camera hangs 8.5 behind an anchor above the goal; the UI sits in front of a
// second camera far behind the field, on the UI layer, so that turning or shaking the view leaves it in place.
using System.Globalization;
using UnityEngine;
using static Example.Scenes;

namespace Example {
	static class MatchScene {
		/// <summary>
		/// Layer 5 holds the UI objects, and the touch controller's mask 1 &lt;&lt; 5 = 32 hits
		/// only those objects.
		/// </summary>
		const int UI = 5;

		public static void Build() {
			Transform anchor = Obj("CameraAnchor", null, 0, 1.2f, 0).transform;
			Camera cam = Cam("MainCamera", anchor, 0, 0, -8.5f);
			// With its far clip at 100, this camera sees only z -999.7 to -900, so the field near
			// z 0 is out of its range. The main camera reaches at most z 91.5, so it never draws
			// the UI.
			Camera ui = Cam("UICamera", null, 0, 0, -1000);
			Transform c = ui.transform;

			GameObject gg = Obj("GameController", null, 0, 0, 0);
			GameController gc = gg.AddComponent<GameController>();
			gg.AddComponent<SceneFade>();
			gc.mainCam = cam;
			gc.whistle = gg.AddComponent<AudioSource>();
			gc.ballHitSound = gg.AddComponent<AudioSource>();
			gc.ballDefendSound = gg.AddComponent<AudioSource>();
			gc.ballGateSound = gg.AddComponent<AudioSource>();
			gc.clickSound = gg.AddComponent<AudioSource>();
			MTouchSCamController mt = Obj("MTouchSCamController", null, 0, 0, 0).AddComponent<MTouchSCamController>();
			mt.mainCam = ui;
			mt.layerMask = 1 << UI;

			// Both balls start at the penalty spot. The simulation ball's collider is a trigger,
			// so it fires trigger events but does not bounce off posts or the keeper.
			gc.sim = Ball("SimulationBall").AddComponent<SimulationBallController>();
			gc.sim.collider.isTrigger = true;
			gc.ball = Ball("Ball").AddComponent<BallController>();
			Transform ball = gc.ball.transform;
			// A y of 0.11 is half the ball's 0.22 size, so the ball rests on the ground at y 0.
			gc.penaltyBallPoint = Obj("PenaltyBallPoint", null, 0, 0.11f, -6).transform;
			gc.freeKickArea = Obj("FreeKickArea", null, 0, 0.11f, -21).transform;
			gc.freeKickArea.localScale = new Vector3(2, 1, 1);
			gc.fieldGradientMaterial = Vis("Field", null, 0, 0, -10).renderer.material;

			// The keeper stands at z -0.3, which is 0.3 in front of the goal line.
			GameObject kg = Vis("Keeper", null, 0, 0, -0.3f);
			KeeperController k = gc.keeper = kg.AddComponent<KeeperController>();
			// Anim only adds empty clips under these names with these lengths.
			Anim(kg, "start=1 upper_catch=1.8 catch_in_place=1 low_catch_left=4.4 low_catch_right=4.4 high_catch_old_left=0.6 high_catch_old_right=0.6");
			k.sim = gc.sim.transform;
			k.ball = ball;
			// The uniform and the socks are one shared material.
			gc.keeperModelUniform = gc.keeperSocks = kg.renderer.material;
			// The body is 1.3 tall and centred at y 0.65, so it spans the ground up to 1.3. The
			// two hands at x ±0.45 are triggers that stick.
			Keeper(k, "KeeperBody", 0, 0.65f, 0.6f, 1.3f, false);
			Keeper(k, "KeeperHandL", -0.45f, 0.9f, 0.25f, 0.25f, true);
			Keeper(k, "KeeperHandR", 0.45f, 0.9f, 0.25f, 0.25f, true);

			// The posts are 0.2 wide at x ±2.6, so their inner faces are at ±2.5 on the edges of
			// the opening, and they span y 0 to 2.2.
			foreach (float x in new float[] { -2.6f, 2.6f }) Box("Post", null, x, 1.1f, 0, 0.2f, 2.2f, 0.2f).AddComponent<GateCollisionFeedback>().ball = ball;
			// The crossbar spans y 2.0 to 2.2 and x -2.7 to 2.7, resting on both posts.
			Box("Crossbar", null, 0, 2.1f, 0, 5.4f, 0.2f, 0.2f).AddComponent<GateCollisionFeedback>().ball = ball;
			// This trigger fills the opening, x -2.5 to 2.5 and y 0 to 2, from z 0.2 to 0.8 just
			// behind the goal line.
			Area("GoalContactArea", 0, 1, 0.5f, 5, 2, 0.6f).AddComponent<GoalContactArea>().ball = ball;
			// This trigger is 40 wide and 100 tall and spans z -1.0 to -0.6, so the simulation
			// ball meets it wherever it crosses, before reaching the goal line. Only its sim field
			// is set.
			Area("SimGoalContactArea", 0, 0, -0.8f, 40, 100, 0.4f).AddComponent<SimGoalContactArea>().sim = gc.sim;
			// The left trigger covers x -14 to -0.6 and the right one covers 0.6 to 14, both at z
			// 1.1 to 2.1, which is behind the goal trigger.
			Area("FailContactAreaLeft", -7.3f, 0, 1.6f, 13.4f, 100, 1).AddComponent<FailContactArea>().transformToleft = true;
			Area("FailContactAreaRight", 7.3f, 0, 1.6f, 13.4f, 100, 1).AddComponent<FailContactArea>().transformToright = true;
			// The top trigger starts at y 2.25, above the crossbar's top at 2.2, and the bottom
			// one ends at y -0.15. Both span z -0.4 to 1.0.
			Area("FailContactAreaTop", 0, 26.1f, 0.3f, 32, 47.7f, 1.4f).AddComponent<FailContactArea>();
			Area("FailContactAreaBottom", 0, -25.1f, 0.3f, 32, 49.9f, 1.4f).AddComponent<FailContactArea>();

			// The kicker stands 0.6 behind the penalty spot and 0.3 to the side.
			GameObject pm = Vis("Player", null, 0.3f, 0, -6.6f);
			gc.playerModel = Anim(pm, "idle=1 idle-2=1 kick=1 kick_part1=1 fullkick=2");
			gc.playerModelUniform = gc.playerSocks = pm.renderer.material;
			gc.wall = Obj("Wall", null, 0, 0.9f, -5).AddComponent<WallController>();
			// The wall member template is parked at y -100, well below the field. The wall keeps
			// it as memberPrefab.
			GameObject wm = Box("WallMember", null, 0, -100, 0, 0.5f, 1.8f, 0.5f);
			wm.collider.isTrigger = true;
			Anim(Obj("Model", wm.transform, 0, 0, 0), "idle-2=1");
			gc.wall.memberPrefab = wm.AddComponent<WallMember>();

			// The replay camera starts disabled, placed at (0, 0.5, -2) on an anchor at the
			// origin.
			Camera rc = Cam("ReplayCamera", Obj("ReplayAnchor", null, 0, 0, 0).transform, 0, 0.5f, -2);
			rc.enabled = false;
			ReplayCam r = rc.gameObject.AddComponent<ReplayCam>();
			r.gc = gc;
			r.mainCam = cam;
			r.lookAtObject = kg.transform;
			gc.replayCam = rc;
			gc.timeText = Text(null, 0, 50, 0, "+1");

			// The swipe area sits at z 1 in front of the UI camera, behind the HUD at 0.7, so HUD
			// buttons are nearer than it.
			SwipeController sw = UIBox("SwipeArea", c, 0, -0.75f, 1, 12, 8.5f).AddComponent<SwipeController>();
			sw.game = gc;
			sw.cam = ui;
			CameraRotationController cr = gc.camController = UIBox("CameraHandle", c, 7.3f, -3.2f, 0.7f, 1, 1).AddComponent<CameraRotationController>();
			cr.rotatedCamera = cam.transform;
			cr.anchor = anchor;

			Transform hud = Obj("HUD", c, 0, 0, 0.7f).transform;
			gc.ballNumTextMesh = Text(hud, 0, 4.4f, 0, "");
			// Index 3 is the Get Gold button, which doubles as cashShopButton.
			gc.menuButtons = new GameUIButton[] { B("BackToMainAction", hud, -6.8f, -4.4f, "Exit"), B("ResetAction", hud, -4.1f, -4.4f, "Reset"), B("UpgradeAction", hud, 4.1f, -4.4f, "Upgrade"), B("GoToCashShopAction", hud, 6.8f, -4.4f, "Get Gold") };
			gc.cashShopButton = gc.menuButtons[3].transform;
			gc.stats = Panel(c, "Stats", 3, 0, 0.6f);
			gc.scores = Panel(c, "Scores", 2, 1.5f, 0);
			gc.points = Panel(c, "Points", 2, 1.5f, 0);
			gc.points2 = Panel(c, "Points2", 1, 0, 0);
			// The countdown draws with the material of the first points text.
			gc.countDownMaterial = gc.points[0].renderer.material;
			// The flags are placed relative to the Scores panel, the parent of its texts.
			Transform sp = gc.scores[0].transform.parent;
			gc.flagMaterial = new Material[] { Vis("PlayerFlag", sp, -0.8f, 0, 0).renderer.material, Vis("OpponentFlag", sp, 2.3f, 0, 0).renderer.material };

			// The UI camera's near clip is 0.3, so the help overlay at 0.5 starts visible. The
			// overlays at -0.5 lie behind the camera.
			gc.helpOverlay = Overlay(c, "HelpOverlay", 0.5f, "Swipe up from the ball to shoot");
			B("HideHelpAction", gc.helpOverlay, 0, 0.6f, "OK");
			gc.exitOverlay = Overlay(c, "ExitOverlay", -0.5f, "Leave the match?");
			B("BackToMainConfirmAction", gc.exitOverlay, -1.5f, 0, "Yes");
			B("ToggleExitOverlay", gc.exitOverlay, 1.5f, 0, "No");
			gc.resetMatchOverlay = Overlay(c, "ResetMatchOverlay", -0.5f, "Restart the match?");
			B("ResetMatchConfirmation", gc.resetMatchOverlay, 0, 0, "Yes");
			gc.upgradeOverlay = Overlay(c, "UpgradeOverlay", -0.5f, "Go to the upgrade shop?");
			B("GoToUpgradeConfirmation", gc.upgradeOverlay, 0, 0, "Yes");

			// A null text means no heading label is added to this overlay.
			Transform eo = Overlay(c, "EndgameOverlay", -0.45f, null);
			EndgameOverlayController e = gc.endgameOverlay = eo.gameObject.AddComponent<EndgameOverlayController>();
			e.title = Text(eo, 0, 3.2f, 0, "FULL TIME");
			e.result = Text(eo, 0, 2.4f, 0, "");
			e.goals = Text(eo, 0, 1.6f, 0, "");
			e.defenses = Text(eo, 0, 1, 0, "");
			e.misses = Text(eo, 0, 0.4f, 0, "");
			e.opponent = Text(eo, 0, -0.2f, 0, "");
			e.goback = B("BackToChampAction", eo, 0, -2, "Continue").GetComponentInChildren<TextMesh>();
			// This backing plane sits 0.02 behind the endgame texts.
			e.plane = UIBox("EndgamePlane", eo, 0, 0, 0.02f, 17, 10);
			Transform tt = Overlay(c, "TieText", -0.5f, null);
			TieTextController t = gc.tieTextController = tt.gameObject.AddComponent<TieTextController>();
			t.main = Text(tt, 0, 2.5f, 0, "DRAW!");
			t.detail = Text(tt, 0, 1.8f, 0, "");
			// This overlay is built with Vis rather than Overlay, but it still starts hidden at a
			// negative z.
			GameObject ot = Vis("OpponentTurnOverlay", c, 0, 0, -0.55f);
			gc.opponentTurnOverlay = ot.transform;
			Text(ot.transform, 0, 1, 0, "Opponent's turn");
			gc.opponentShotResult = Text(ot.transform, 0, 0, 0, "");

			Transform sa = Obj("SplashAnchor", c, 0, 1, 0.6f).transform;
			// The splashes start at z -2, behind the UI camera, and share one anchor point at (0,
			// 1, 0.6).
			GoalSplashController gs = gc.goalSplash = Obj("GoalSplash", c, 0, 1, -2).AddComponent<GoalSplashController>();
			gs.texts = new GameObject[] { Text(gs.transform, 0, 0, 0, "GOAL!").gameObject };
			gs.ball = Vis("SplashBall", gs.transform, 0, -1, 0);
			gs.patches = Vis("SplashPatches", gs.transform, 0, 0, 0.01f);
			gs.anchorPoint = sa;
			gs.particles = gs.gameObject.AddComponent<ParticleSystem>();
			gs.mainCam = cam.gameObject;
			MissSplashController ms = gc.missSplash = Obj("MissSplash", c, 0, 1, -2).AddComponent<MissSplashController>();
			ms.text = Text(ms.transform, 0, 0, 0, "MISS!");
			ms.ballAnchor = Vis("SplashBall", ms.transform, 0, -1, 0).transform;
			ms.mainAnchor = sa;
			DefSplashController ds = gc.defSplash = Obj("DefSplash", c, 0, 1, -2).AddComponent<DefSplashController>();
			ds.text = Text(ds.transform, 0, 0, 0, "SAVED!").gameObject;
			ds.ball = Vis("SplashBall", ds.transform, 0, -1, 0);
			ds.hands = new GameObject[] { Vis("SplashHand", ds.transform, -1, -1, 0), Vis("SplashHand", ds.transform, 1, -1, 0) };
			ds.mainAnchor = sa;

			PaluchControler f = gc.palec = Vis("Finger", c, 0, -3, 0.6f).AddComponent<PaluchControler>();
			f.target = Obj("FingerTarget", c, 0, 0, 0.6f).transform;
			f.target2 = Obj("FingerTarget2", c, 0, 0.5f, 0.6f).transform;
		}

		static GameObject Ball(string n) {
			// The ball is a 0.22 cube with a collider, starting at the penalty spot.
			GameObject b = Box(n, null, 0, 0.11f, -6, 0.22f, 0.22f, 0.22f);
			b.AddComponent<Rigidbody>().mass = 0.19f;
			return b;
		}

		static GameObject Area(string n, float x, float y, float z, float sx, float sy, float sz) {
			GameObject g = Box(n, null, x, y, z, sx, sy, sz);
			g.collider.isTrigger = true;
			return g;
		}

		static GameObject UIBox(string n, Transform p, float x, float y, float z, float sx, float sy) {
			GameObject g = Box(n, p, x, y, z, sx, sy, 0.01f);
			g.layer = UI;
			return g;
		}

		static GameUIButton B(string method, Transform p, float x, float y, string label) {
			GameUIButton b = Btn<GameUIButton>(method, p, x, y, 0, label);
			// Without the UI layer, the touch controller's mask would miss the button.
			b.gameObject.layer = UI;
			return b;
		}

		// Shown at a positive local z, hidden at a negative one.
		static Transform Overlay(Transform c, string n, float z, string text) {
			// Children are placed relative to the UI camera, so z is measured along its view.
			Transform o = Obj(n, c, 0, 0, z).transform;
			if (text != null) Text(o, 0, 1.5f, 0, text);
			return o;
		}

		static TextMesh[] Panel(Transform c, string n, int count, float dx, float dy) {
			// Every panel has the same origin, and row i is offset by (i * dx, -i * dy). For
			// Scores, the two texts are at (0, 0) and (2, -1.5).
			Transform p = Obj(n, c, -6.5f, 4.2f, 0.7f).transform;
			TextMesh[] r = new TextMesh[count];
			for (int i = 0; i < count; i++) r[i] = Text(p, i * dx, -i * dy, 0, "0");
			return r;
		}

		static void Keeper(KeeperController k, string n, float x, float y, float sx, float sy, bool hand) {
			GameObject g = Box(n, k.transform, x, y, 0, sx, sy, 0.4f);
			KeeperCollisionFeedback f = g.AddComponent<KeeperCollisionFeedback>();
			f.keeper = k;
			// A hand is a trigger that sticks and gets a StickLoc at its centre. The body stays a
			// solid collider.
			g.collider.isTrigger = f.stick = hand;
			if (hand) f.stickLoc = Obj("StickLoc", g.transform, 0, 0, 0).transform;
		}

		static Animation Anim(GameObject g, string clips) {
			Animation a = g.AddComponent<Animation>();
			// The clips string holds "name=length" entries separated by single spaces.
			// InvariantCulture reads the dot in "1.8" the same in every locale.
			foreach (string s in clips.Split(' ')) {
				string[] kv = s.Split('=');
				AnimationClip clip = new AnimationClip();
				clip.length = float.Parse(kv[1], CultureInfo.InvariantCulture);
				a.AddClip(clip, kv[0]);
			}
			return a;
		}
	}
}
