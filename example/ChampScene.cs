// The championship screen: group, next-match and ladder panes at x = 15 (off screen) until rolled in to x = 0.
using UnityEngine;
using static Example.Scenes;

namespace Example {
	static class ChampScene {
		public static void Build() {
			// The root object is at the origin, and Menu adds the scene camera, the touch
			// controller and the SceneFade to this same object, so the controller and its fader
			// share one GameObject.
			GameObject g = Obj("ChampScreenController", null, 0, 0, 0);
			ChampScreenController c = g.AddComponent<ChampScreenController>();
			Menu(g);
			c.clickSound = g.AddComponent<AudioSource>();
			c.stageTextMesh = Text(null, 0, 4.4f, 5, "");
			// The shadow sits 0.05 right of and 0.05 below the stage text, and 0.01 further along
			// +z, so the camera at the origin sees it just behind the stage text.
			c.stageTextMeshShadow = Text(null, 0.05f, 4.35f, 5.01f, "");

			// The Group, NextMatch and Ladder panes all start at x = 15 and z = 8. Their children
			// use local positions, so moving a pane moves everything on it.
			Transform grp = c.groupTransform = Obj("Group", null, 15, 0, 8).transform;
			c.groupTextMesh = Text(grp, 0, 3.2f, 0, "");
			c.groupSplashes = new ChampNationSplash[4];
			c.groupScoreMeshes = new TextMesh[4];
			// Each row i sits at local y = 2 - i, giving rows at 2, 1, 0 and -1, with the nation
			// splash at x -1 and its score at x 3 on the same row.
			for (int i = 0; i < 4; i++) {
				c.groupSplashes[i] = Splash(grp, -1, 2 - i);
				c.groupScoreMeshes[i] = Text(grp, 3, 2 - i, 0, "");
			}

			Transform next = c.nextMatchTransform = Obj("NextMatch", null, 15, 0, 8).transform;
			// Index 0 sits at x -3 above playerScore, and index 1 sits at x 3 above opponentScore.
			c.currentMatchSplashes = new ChampNationSplash[] { Splash(next, -3, 1), Splash(next, 3, 1) };
			c.playerScore = Text(next, -3, -0.5f, 0, "");
			c.opponentScore = Text(next, 3, -0.5f, 0, "");

			Transform lad = c.ladderTransform = Obj("Ladder", null, 15, 0, 8).transform;
			c.ladderPhaseTextMesh = Text(lad, 0, 3.5f, 0, "");
			// The rows are built bottom-up because each call links to the row passed in as below,
			// which must already exist and hold exactly twice as many nodes.
			c.qNodes = Nodes(lad, 8, -2.5f, null);
			c.sNodes = Nodes(lad, 4, -1, c.qNodes);
			c.fNodes = Nodes(lad, 2, 0.5f, c.sNodes);
			c.cNode = Nodes(lad, 1, 2, c.fNodes)[0];
			// The indicator is 0.1 nearer the camera than the nodes at local z 0.
			c.playerNationIndicator = Vis("Indicator", lad, 0, 0, -0.1f).AddComponent<Pulser>();

			c.continueButton = Btn<ChampButton>("ContinueAction", null, 5.5f, -4, 5, "Continue").transform;
			// The Menu button is kept because the winner splash gets it as its backButton.
			GameObject back = Btn<ChampButton>("ToggleBackToMain", null, -5.5f, -4, 5, "Menu").gameObject;
			Obj("GoButton", null, 0, -10, 5);
			// The confirmation and eliminated overlays sit at z -4, behind the camera at the
			// origin, so they stay out of view until they are moved.
			c.backToMainConfirmation = Obj("BackToMainConfirmation", null, 0, 0, -4).transform;
			Btn<ChampButton>("SaveAndExitAction", c.backToMainConfirmation, -2, -1.5f, 0, "Save and exit");
			Btn<ChampButton>("ExitAction", c.backToMainConfirmation, 2, -1.5f, 0, "Exit");
			c.eliminatedOverlay = Obj("EliminatedOverlay", null, 0, 0, -4).transform;
			Text(c.eliminatedOverlay, 0, -3, 0, "ELIMINATED");
			// This 17 by 10 box at z 3 lies in front of the buttons at z 5 and covers them.
			c.initOverlay = Box("InitOverlay", null, 0, 0, 3, 17, 10, 0.01f).transform;
			Text(c.initOverlay, 0, -0.22f, 0, "");

			WinnerSplash w = c.winSplash = Obj("WinnerSplash", null, 0, 0, -4).AddComponent<WinnerSplash>();
			w.trophy = Vis("Trophy", w.transform, 0, 2, 0);
			c.winSplashSphere = Vis("Flag", w.transform, 0, 0, 0);
			Text(w.transform, 0, -2, 0, "CHAMPIONS!");
			w.backButton = back;
			w.particles = w.gameObject.AddComponent<ParticleSystem>();
		}

		static ChampNationSplash Splash(Transform p, float x, float y) {
			ChampNationSplash s = Obj("Nation", p, x, y, 0).AddComponent<ChampNationSplash>();
			s.ren = Vis("Flag", s.transform, -1.2f, 0, 0).GetComponent<MeshRenderer>();
			s.tms = new TextMesh[] { Text(s.transform, 0, 0, 0, "") };
			return s;
		}

		// A ladder row of n nodes; each node's children are two nodes of the row below.
		static ChampNode[] Nodes(Transform p, int n, float y, ChampNode[] below) {
			ChampNode[] r = new ChampNode[n];
			for (int i = 0; i < n; i++) {
				// The row is centred on x 0 with a spacing of 12 / n. For n = 8 the spacing is 1.5
				// and x runs from -5.25 to 5.25, while for n = 1 the single node is at 0.
				r[i] = Vis("Node", p, (i - (n - 1) / 2f) * 12f / n, y, 0).AddComponent<ChampNode>();
				// The bottom row gets an empty array rather than null. Node i of a row takes nodes
				// 2i and 2i+1 below it, so node 3 of the top-but-one row takes 6 and 7.
				r[i].childrenNode = below == null ? new ChampNode[0] : new ChampNode[] { below[2 * i], below[2 * i + 1] };
				if (below != null) below[2 * i].parentNode = below[2 * i + 1].parentNode = r[i];
			}
			return r;
		}
	}
}
