/*
 * Checks the screens around the matches, starting from the main menu that the constructor's launch
 * reaches. Screen dumps are compared whole: the scene name in brackets, then each shown text on
 * its own line. Side effects are read from PlayerPrefs, the debug log, the advert plug-in and
 * Global.
 */
using UnityEngine;
using Xunit;

// The screens around the matches (launch, menu, country pick, shops, help, about, adverts), played from the splash screen.
public class MenuJobTests : GameTest {
	[Fact]
	public void LaunchShowsTheEntryAdAndBannerAndLoadsTheMenu() {
		Assert.StartsWith("[MainMenu]\nChampionship\nFree Mode\n", Screen());
		Assert.Equal(1, PlayerPrefs.GetInt("numberLaunch"));
		// Exactly one entry advert is shown per launch.
		Assert.Single(System.Text.RegularExpressions.Regex.Matches(log.ToString(), "showing fullscreen_entry"));
		Assert.Contains("Full_Screen_Rotation_x4 Cached", log.ToString());
		Assert.True(BurstlyAds.isBannerInView());
		Restart();
		// The launch count lives in the prefs file, which Restart keeps, so the second launch
		// reads 2.
		Assert.Equal(2, PlayerPrefs.GetInt("numberLaunch"));
	}

	[Fact]
	public void MenuSwitchesSubMenusAndEscapeGoesBackThenQuits() {
		Do("tap ChampAction");
		Assert.Equal("[MainMenu]\nChampionship\nNew\nBack\n", Screen());
		// With no saved championship, Load prints nothing and the menu stays.
		Assert.Equal("", Do("tap LoadChampAction"));
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Do("tap BackAction", "tap FreeAction");
		Assert.Equal("[MainMenu]\nFree Mode\nFree Kick\nPenalty\nBack\n", Screen());
		Do("key Escape", "tap ChallengeAction");
		Assert.Equal("[MainMenu]\nChallenge\nOne Hit\nTime Attack\nBack\n", Screen());
		Do("key Escape");
		Assert.StartsWith("[MainMenu]\nChampionship\n", Screen());
		// Escape on the top menu shows the exit advert first, and the game quits only about two
		// seconds later.
		Do("key Escape");
		Assert.Contains("showing fullscreen_exit", log.ToString());
		Assert.False(Engine.quit);
		Do("wait 2.1");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void CountryPickSelectsUnlockedNationsAndStartsTheMode() {
		Do("tap ChallengeAction", "tap OneHitAction");
		// The subtitle holds a literal backslash followed by n, not a line break.
		Assert.Equal("[CountryPickScene]\nChoose your nation\n One Hit\\nChallenge\nPoland\nLocked\nBack\nPlay!\n", Screen());
		NationPickController pick = (NationPickController)Object.FindObjectOfType(typeof(NationPickController));
		Do("tap uk");
		Assert.Contains("\nUkraine\n", Screen());
		Assert.Equal("ukaraina", pick.uniformMaterial.mainTexture.name);
		// Spain is locked, so tapping it keeps Ukraine as the pick.
		Do("tap es");
		Assert.Contains("\nUkraine\n", Screen());
		Do("tap ContinueAction", "wait 1");
		Assert.Equal("GameScene", Application.loadedLevelName);
		Assert.Equal(MatchInfo.MatchType.OneHitChallenge, Global.matchInfo.matchType);
		Assert.Same(Global.nations[1], Global.matchInfo.player);
		// Back on the country pick and Escape on it both lead to the main menu.
		Do("key Escape", "tap BackToMainConfirmAction", "tap FreeAction", "tap PenaltyKickAction", "tap BackAction");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Do("tap FreeAction", "tap FreeKickAction", "key Escape");
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void UpgradeShopDescribesUpgradesThatCannotBeBoughtAndSavesOnExit() {
		Do("tap ShopAction");
		Assert.Equal("[ShopScene]\n1000\nControl\nSelect an upgrade\nSpin\nUpgrade\nBack\nGet Gold\n", Screen());
		Do("tap Spin");
		string shown = Screen();
		Assert.Contains("\nSpin\nControl\nMore curl on the ball\n", shown);
		// Spin is described, but the screen offers neither a cost nor an Upgrade button.
		Assert.DoesNotContain("Cost", shown);
		Assert.DoesNotContain("Upgrade", shown);
		Do("tap ShopExitToMain", "wait 0.1");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		// Leaving the shop writes the unchanged 1000 to the prefs.
		Assert.Equal(1000, PlayerPrefs.GetInt("PlayerMoney"));
		Do("tap ShopAction", "tap GoToCashShop", "wait 1");
		Assert.Equal("CashShopScene", Application.loadedLevelName);
		Assert.Equal(5, Global.jumpedToShopFromScene);
	}

	[Fact]
	public void CashShopStaysUnpaidAndRestoreWaitsForTheStore() {
		Do("tap PremiumAction");
		Assert.Equal("[CashShopScene]\nDisable ads\nBuy\nRestore\nBack\n", Screen());
		Do("tap CashShopPaymentController", "tap CashShopRestore", "wait 3");
		Assert.Contains("purchaseFailedEvent", log.ToString());
		Assert.Equal("[CashShopScene]\nDisable ads\nBuy\nRestore\nBack\n", Screen());
		Assert.False(Global.purchaseDone);
		// A failed restore leaves the purchase and its saved status off, and the screen is
		// unchanged.
		Assert.Equal(0, PlayerPrefs.GetInt("CashShopStatus"));
		Do("tap GoBackFromCashShop");
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void APurchaseRemovesAdsAndUnlocksEveryNation() {
		Do("tap PremiumAction");
		// The store stand-in never completes a purchase: the test raises the plug-in's success event itself.
		var succeeded = (System.Action<GooglePurchase>)typeof(GoogleIABManager).GetField("purchaseSucceededEvent", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).GetValue(null);
		// This call throws if no handler has subscribed to the event.
		succeeded(new GooglePurchase { productId = Keys.sku });
		Do("wait 1");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("CashShopStatus"));
		// A success returns to the menu within a second, saves status 1 and hides the banner.
		Assert.False(BurstlyAds.isBannerInView());
		Restart();
		Do("tap HelpAction", "tap BackToMainAction", "tap ChampAction", "tap NewChampAction");
		// After a relaunch no advert shows at all, and every nation is open.
		Assert.DoesNotContain("BurstlyAds: showing", log.ToString());
		Assert.DoesNotContain("Locked", Screen());
		Do("tap es");
		Assert.Contains("\nSpain\n", Screen());
	}

	[Fact]
	public void HelpPagesAndAboutGoBackToTheMenu() {
		Do("tap HelpAction");
		Assert.Equal("[HelpScene]\nHelp\nSwipe up from the ball to shoot\n1/2\nBack\nNext\n", Screen());
		Do("tap NextPageAction");
		Assert.Equal("[HelpScene]\nHelp\nDrag the handle to look around\n2/2\nBack\nNext\n", Screen());
		Do("tap NextPageAction");
		// Paging past the last page wraps round to the first.
		Assert.Contains("1/2", Screen());
		Do("tap BackToMainAction", "tap AboutAction");
		Assert.Equal("[AboutScene]\nBack\n", Screen());
		Do("tap AboutButton");
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void AdvertsFollowTheScreens() {
		Do("tap HelpAction", "tap BackToMainAction");
		string ads = log.ToString();
		Assert.Contains("showing fullscreen_menu", ads);
		Assert.Contains("Menu Ad is Showed", ads);
		Assert.DoesNotContain("showing fullscreen_rotation", ads);
		Do("wait 1", "tap ChampAction", "tap NewChampAction", "tap ContinueAction", "wait 1");
		Assert.Equal("ChampionshipScene", Application.loadedLevelName);
		// Entering the championship logs Rotation x3, where the launch cached Rotation_x4, and
		// shows the rotation advert.
		Assert.Contains("Rotation x3", log.ToString());
		Assert.Contains("showing fullscreen_rotation\n", log.ToString());
	}
}
