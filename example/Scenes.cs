// The game's scenes, built in code with the objects and wiring that their controllers use.
// Menu scenes: a camera at the origin looking along +z, the UI laid out in front of it.
using UnityEngine;

namespace Example {
	public static class Scenes {
		public static void Register() {
			Engine.AddScene("Splash", Splash);
			Engine.AddScene("MainMenu", MainMenu);
			Engine.AddScene("CountryPickScene", CountryPick);
			Engine.AddScene("ChampionshipScene", ChampScene.Build);
			Engine.AddScene("GameScene", MatchScene.Build);
			Engine.AddScene("ShopScene", Shop);
			Engine.AddScene("CashShopScene", CashShop);
			Engine.AddScene("HelpScene", Help);
			Engine.AddScene("AboutScene", About);
		}

		public static GameObject Obj(string n, Transform p, float x, float y, float z) {
			GameObject g = new GameObject(n);
			// The parent is set before localPosition, so the coordinates are relative to p, or
			// world coordinates when p is null.
			g.transform.parent = p;
			g.transform.localPosition = new Vector3(x, y, z);
			return g;
		}

		// An object with a renderer and no collider.
		public static GameObject Vis(string n, Transform p, float x, float y, float z) {
			GameObject g = Obj(n, p, x, y, z);
			g.AddComponent<MeshRenderer>();
			return g;
		}

		public static GameObject Box(string n, Transform p, float x, float y, float z, float sx, float sy, float sz) {
			// Unlike Vis, the cube primitive brings a BoxCollider. Its size is 1, so the scale
			// equals the final size.
			GameObject g = GameObject.CreatePrimitive(PrimitiveType.Cube);
			g.name = n;
			g.transform.parent = p;
			g.transform.localPosition = new Vector3(x, y, z);
			g.transform.localScale = new Vector3(sx, sy, sz);
			return g;
		}

		public static TextMesh Text(Transform p, float x, float y, float z, string s) {
			TextMesh t = Vis("Text", p, x, y, z).AddComponent<TextMesh>();
			t.text = s;
			return t;
		}

		// A button: a box with a label, the component T, and T.methodName set to the button's name when T has one.
		public static T Btn<T>(string n, Transform p, float x, float y, float z, string label) where T : Component {
			GameObject g = Box(n, p, x, y, z, 2.6f, 0.7f, 0.05f);
			Text(g.transform, 0, 0, 0, label);
			T c = g.AddComponent<T>();
			// GetField finds only a public field with exactly this name. Other component types are
			// left untouched.
			var f = typeof(T).GetField("methodName");
			if (f != null) f.SetValue(c, n);
			return c;
		}

		public static Camera Cam(string n, Transform p, float x, float y, float z) {
			Camera c = Obj(n, p, x, y, z).AddComponent<Camera>();
			// Every camera built here gets the same size and a clip range of 0.3 to 100.
			c.orthographicSize = 5;
			c.nearClipPlane = 0.3f;
			c.farClipPlane = 100;
			return c;
		}

		// Camera and touch input of a menu scene, and the scene's fader on the given object.
		internal static GameObject Menu(GameObject faded) {
			Camera c = Cam("Camera", null, 0, 0, 0);
			Obj("TouchController", null, 0, 0, 0).AddComponent<TouchController>().cam = c;
			faded.AddComponent<SceneFade>();
			return faded;
		}

		static GameObject Menu(string controller) {
			return Menu(Obj(controller, null, 0, 0, 0));
		}

		static void Splash() {
			// The splash scene gets no touch controller and no fader.
			Cam("Camera", null, 0, 0, 0);
			new GameObject("SplashController").AddComponent<SplashController>().levelToLoad = "MainMenu";
			GameObject g = new GameObject("GoogleIABEventListener");
			g.AddComponent<GoogleIABEventListener>();
			g.AddComponent<IABUIManager>();
		}

		static void MainMenu() {
			MMController m = Menu("MMController").AddComponent<MMController>();
			m.clickSound = m.gameObject.AddComponent<AudioSource>();
			m.mainBar = Obj("MainBar", null, 0, 4.3f, 6);
			m.title = Text(null, 0, 4.3f, 5, "");
			// Only the main list starts active, and the three sub-lists start hidden.
			m.main = MenuButtons(true, "ChampAction:Championship", "FreeAction:Free Mode", "ChallengeAction:Challenge", "ShopAction:Upgrades", "PremiumAction:Remove Ads", "HelpAction:Help", "AboutAction:About");
			m.freeMode = MenuButtons(false, "FreeKickAction:Free Kick", "PenaltyKickAction:Penalty", "BackAction:Back");
			m.champMode = MenuButtons(false, "NewChampAction:New", "LoadChampAction:Load", "BackAction:Back");
			m.challengeMode = MenuButtons(false, "OneHitAction:One Hit", "TimeAttackAction:Time Attack", "BackAction:Back");
		}

		static GameObject[] MenuButtons(bool shown, params string[] items) {
			GameObject[] r = new GameObject[items.Length];
			for (int i = 0; i < items.Length; i++) {
				string[] s = items[i].Split(':');
				// Each entry is "Method:Label", and button i sits at y = 3 - 1.1i, so seven
				// buttons run from 3 down to -3.4.
				r[i] = Btn<MMButton>(s[0], null, 0, 3 - i * 1.1f, 5, s[1]).gameObject;
				r[i].SetActive(shown);
			}
			return r;
		}

		static void CountryPick() {
			NationPickController n = Menu("NationPickController").AddComponent<NationPickController>();
			n.nodes = new NationPickNode[Global.nations.Length];
			for (int i = 0; i < n.nodes.Length; i++)
				n.nodes[i] = Box(Global.nations[i].flagTextureName, null, -7 + i % 4 * 1.6f, 2.4f - i / 4 * 1.6f, 6, 1.2f, 1.2f, 0.05f).AddComponent<NationPickNode>();
			n.pulser = Vis("Pulser", null, 0, 0, 6).AddComponent<Pulser>();
			n.uniformMaterial = Vis("Uniform", null, 4, 0, 6).renderer.material;
			n.title = Text(null, 0, 4.4f, 5, "Choose your nation");
			n.modeTitle = Text(null, 4, 3.3f, 5, " Free\nMode");
			n.nameMesh = Text(null, 4, 1.8f, 5, "");
			n.continueButton = Btn<NationPickButton>("ContinueAction", null, 5.5f, -4, 5, "Play!").transform;
			n.continueText = n.continueButton.GetComponentInChildren<TextMesh>();
			n.backText = Btn<NationPickButton>("BackAction", null, 2, -4, 5, "Back").GetComponentInChildren<TextMesh>();
			// The locked overlay waits at x 50, outside the view.
			n.lockedOverlay = Obj("LockedOverlay", null, 50, 0, 10).transform;
			Text(n.lockedOverlay, -4.6f, -1.6f, 0, "Locked");
		}

		static void Shop() {
			// The Back button itself carries the scene's fader.
			Menu(Btn<ShopExitToMain>("ShopExitToMain", null, -5.5f, -4, 5, "Back").gameObject);
			DescriptionController d = Obj("DescriptionController", null, 0, 0, 0).AddComponent<DescriptionController>();
			d.descriptionName = Text(null, 3, 2.5f, 5, "");
			d.descriptionText = Text(null, 3, 1.5f, 5, "");
			d.upgradeButton = Btn<UpgradeButton>("UpgradeButton", null, 3, -1.5f, 5, "Upgrade");
			d.upgradeButton.descControl = d;
			TextMesh gold = Text(null, 6, 4.4f, 5, ""), cost = Text(null, 3, 0.5f, 5, "");
			// The node template is parked at y -100, below the view.
			ShopUpgradeNode node = Vis("UpgradeNode", null, 0, -100, 5).AddComponent<ShopUpgradeNode>();
			string[] items = { "Control", "Better aim at the goal", "Spin", "More curl on the ball" };
			// The items come in name and description pairs. i = 0 gives a button at y 2 and i = 2
			// gives one at y 0.
			for (int i = 0; i < items.Length; i += 2) {
				ShopUpgrade u = Btn<ShopUpgrade>(items[i], null, -6, 2 - i, 5, items[i]);
				u.nodeNum = 10;
				u.totalSpace = 2;
				u.padding = 0.5f;
				u.nodeTemplate = node;
				u.description = items[i + 1];
				u.descControl = d;
				u.goldTM = gold;
				u.costTM = cost;
			}
			Vis("ArrowControl", null, -6, 3, 5).AddComponent<ArrowControl>();
			Btn<GoToCashShop>("GoToCashShop", null, 5.5f, -4, 5, "Get Gold");
		}

		static void CashShop() {
			CashShopController c = Menu("CashShopController").AddComponent<CashShopController>();
			GameObject pane = Vis("Pane", null, 0, 1.5f, 7);
			c.pane = pane.AddComponent<PaneController>();
			Text(pane.transform, 0, 1, -1, "Disable ads");
			Btn<CashShopPaymentController>("CashShopPaymentController", pane.transform, 0, 0, -1, "Buy");
			c.restoreButton = Btn<CashShopRestore>("CashShopRestore", null, 0, -1.5f, 5, "Restore").gameObject;
			// The overlay at z -3 is behind the camera and stays unseen until moved.
			c.overlay = Obj("Overlay", null, 0, 0, -3);
			c.overlayTM = Text(c.overlay.transform, 0, 0, 0, "");
			Btn<GoBackFromCashShop>("GoBackFromCashShop", null, -5.5f, -4, 5, "Back");
		}

		static void Help() {
			HelpController h = Menu("HelpController").AddComponent<HelpController>();
			// The pages sit at z 6, 5 and -6, so the third starts behind the camera.
			h.panes = new Transform[] { Text(null, 0, 1, 6, "Swipe up from the ball to shoot").transform, Text(null, 0, 4.4f, 5, "Help").transform, Text(null, 0, 1, -6, "Drag the handle to look around").transform };
			h.tm = Text(null, 0, -2.5f, 5, "");
			Btn<HelpButton>("NextPageAction", null, 5.5f, -4, 5, "Next");
			Btn<HelpButton>("BackToMainAction", null, -5.5f, -4, 5, "Back");
		}

		static void About() {
			Menu(Btn<AboutButton>("AboutButton", null, -5.5f, -4, 5, "Back").gameObject);
			Obj("AboutController", null, 0, 0, 0).AddComponent<AboutController>();
		}
	}
}
