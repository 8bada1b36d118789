/*
 * Enters each mode with Play and then drives it with GameTest's swipe constants, taps and keys.
 * Results are read from the screen text, the stats counters, PlayerPrefs and the debug log. Many
 * assertions sample state at set amounts of game time, so their waits and ranges depend on how
 * long a shot takes.
 */
using UnityEngine;
using Xunit;

// The match (practice, challenges, leaving, counters, the view), played from the splash screen with swipes and taps.
public class MatchJobTests : GameTest {
	/// <summary>
	/// Joins the counters in their order, which these tests read as goals, saves and misses, so one
	/// goal and one save give "1 1 0".
	/// </summary>
	string Stats() {
		return string.Join(" ", System.Array.ConvertAll(Match.stats, t => t.text));
	}

	[Fact]
	public void FreeKickFromARandomSpotEndsInGoalOrMissAndSetsUpTheNextBall() {
		Play("FreeAction", "FreeKickAction");
		GameController gc = Match;
		Vector3 spot = gc.ball.transform.position;
		Assert.InRange(spot.z, -22, -20);
		Assert.NotEqual(0, spot.x);
		Assert.True(GameObject.Find("WallMember 1") && !GameObject.Find("WallMember 2"));
		Do(Straight);
		// Just after the swipe the ball still sits on its spot while the sim body is already
		// kinematic; 0.6 s later the ball moves at 18 to 21 along z.
		Assert.Equal(spot, gc.ball.transform.position);
		Assert.True(gc.sim.rigidbody.isKinematic);
		Do("wait 0.6");
		Assert.InRange(gc.ball.rigidbody.velocity.z, 18, 21);
		Do("wait 1.2");
		Assert.Contains("GOAL!", Screen());
		Assert.Equal("1 0 0", Stats());
		Do("wait 2");
		// Two seconds after the goal, the next ball is set up on the same spot.
		Assert.Equal(spot, gc.ball.transform.position);
		Do(Wide, "wait 1.8");
		Assert.Contains("MISS!", Screen());
		Assert.Equal("1 0 1", Stats());
	}

	[Fact]
	public void PenaltyKeeperDivesTowardTheSimulationBall() {
		Play("FreeAction", "PenaltyKickAction");
		Assert.Equal(MatchInfo.MatchType.Penalty, Global.matchInfo.matchType);
		GameController gc = Match;
		Assert.Equal(gc.penaltyBallPoint.position, gc.ball.transform.position);
		Do("swipe 400 100 560 300 0.2");
		Vector3 sim = gc.sim.transform.position;
		Assert.True(gc.sim.rigidbody.isKinematic);
		// The penalty result is settled at the swipe: the sim body already rests near the goal
		// line on the right, the keeper dives right, and GOAL! shows before any wait.
		Assert.InRange(sim.z, -1.2f, -0.6f);
		Assert.InRange(sim.x, 0.5f, 2.5f);
		Assert.True(gc.keeper.animation.IsPlaying("high_catch_old_right"));
		Assert.True(gc.keeper.transform.position.x > 1);
		Assert.Contains("GOAL!", Screen());
		Do("wait 2", AtKeeper, "wait 0.6");
		Assert.Contains("SAVED!", Screen());
		Assert.Equal("1 1 0", Stats());
	}

	[Fact]
	public void OneHitEndsAtTheFirstMissAndSavesTheReward() {
		Play("ChallengeAction", "OneHitAction");
		Kick(Straight);
		Assert.False(Global.matchInfo.matchEnded);
		Kick(Wide);
		Do("wait 2");
		string shown = Screen();
		Assert.Contains("YOU LOST!", shown);
		Assert.Contains("Goals           1", shown);
		// A fresh launch shows 1000 in the shop, so the one-goal run adds 100 here; Restart then
		// reads this amount back from the prefs file.
		Assert.Equal(1100, PlayerPrefs.GetInt("PlayerMoney"));
		Restart();
		Assert.Equal(1100, Global.player.moneys);
	}

	[Fact]
	public void OneHitEndsOnASaveToo() {
		Play("ChallengeAction", "OneHitAction");
		Kick(AtKeeper);
		Do("wait 2");
		Assert.Contains("YOU LOST!", Screen());
		Assert.Equal(1, Global.matchInfo.ballsDefended);
	}

	[Fact]
	public void TimeAttackCountsDownGainingASecondPerGoal() {
		Play("ChallengeAction", "TimeAttackAction");
		float before = float.Parse(Match.points[0].text);
		Assert.InRange(before, 58, 60);
		Do(Straight);
		// The straight shot's command advances the clock by 0.65 to 0.75 s; the later wait of 60 s
		// outlasts whatever time is left.
		Assert.InRange(before - float.Parse(Match.points[0].text), 0.65f, 0.75f);
		Do("wait 2.5", Wide, "wait 60");
		string shown = Screen();
		Assert.Contains("TIME IS UP!", shown);
		Assert.Contains("Goals           1", shown);
		Assert.Contains("Misses           1", shown);
		Assert.Contains("Defenses           0", shown);
		Assert.True(Global.matchInfo.matchEnded);
	}

	[Fact]
	public void ASwipeBelowTheDeadZoneKicksNothing() {
		Play("FreeAction", "PenaltyKickAction");
		// A drag of 20 by 40 pixels is below the dead zone, so it is only logged, and three
		// seconds later the ball is still being set up.
		Do("swipe 400 100 420 140 0.2", "wait 3");
		Assert.Contains("[Swipe] Too short", log.ToString());
		Assert.True(Match.ball.isSetupPhase);
		Assert.Equal("0 0 0", Stats());
	}

	[Fact]
	public void PurgingTheTouchesReleasesAHeldSwipeAtOnce() {
		Play("FreeAction", "PenaltyKickAction");
		// Feeds a Began touch and then a Moved one, each for one engine step, with no Ended phase,
		// so the swipe is still held when Purge runs.
		foreach (Touch t in new[] { new Touch { position = new Vector2(400, 100), phase = TouchPhase.Began }, new Touch { position = new Vector2(400, 300), phase = TouchPhase.Moved } }) {
			Input.SetTouches(t);
			Engine.Step();
		}
		((MTouchSCamController)Object.FindObjectOfType(typeof(MTouchSCamController))).Purge();
		Engine.Step();
		Assert.False(Match.ball.isSetupPhase);
	}

	[Fact]
	public void LeavingAMatchPausesThenResetsShopsOrSavesAndReturns() {
		Play("FreeAction", "PenaltyKickAction");
		Kick(Straight);
		Do("key Escape");
		Assert.Contains("Leave the match?", Screen());
		// The exit prompt freezes game time, and closing it sets the time scale back to 1.
		Assert.Equal(0, Time.timeScale);
		Do("tap ToggleExitOverlay");
		Assert.DoesNotContain("Leave the match?", Screen());
		Assert.Equal(1, Time.timeScale);
		Do("tap ResetAction");
		Assert.Contains("Restart the match?", Screen());
		Do("tap ResetMatchConfirmation", "tap HideHelpAction");
		Assert.Equal(0, Global.matchInfo.ballsGoal);
		Assert.Equal("0 0 0", Stats());
		Do("tap UpgradeAction", "tap GoToUpgradeConfirmation");
		Assert.Equal("ShopScene", Application.loadedLevelName);
		Do("key Escape", "tap FreeAction", "tap PenaltyKickAction", "tap ContinueAction", "wait 1", "tap GoToCashShopAction", "wait 1");
		Assert.Equal("CashShopScene", Application.loadedLevelName);
		// Leaving a match for the cash shop records 4, while leaving the upgrade shop for it
		// records 5 in MenuJobTests.
		Assert.Equal(4, Global.jumpedToShopFromScene);
		Do("tap GoBackFromCashShop", "tap FreeAction", "tap PenaltyKickAction", "tap ContinueAction", "wait 1", "tap HideHelpAction");
		Kick(Straight);
		Do("key Escape", "tap BackToMainConfirmAction");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		// The total is 2 because the goal scored before the match reset still counts, along with
		// the one scored after it.
		Assert.Equal(2, PlayerPrefs.GetInt("PlayerTotalGoals"));
	}

	[Fact]
	public void ScreenCountersAndTheRatingPromptFollowTheMatches() {
		Restart();
		// Two extra launches mean the first match here is played on the third launch.
		Restart();
		Play("ChallengeAction", "OneHitAction");
		Assert.Equal("0;0;0;0;1", PlayerPrefs.GetString("separatedScreenCountersStart"));
		Assert.DoesNotContain("Appirater enable", log.ToString());
		Kick(Wide);
		Assert.Equal("0;0;0;0;1", PlayerPrefs.GetString("separatedScreenCountersEnd"));
		// The rating prompt is enabled only after the match has ended, not when it starts.
		Assert.Contains("#### Appirater enable.", log.ToString());
		Restart();
		Play("FreeAction", "PenaltyKickAction");
		Do("key Escape", "tap BackToMainConfirmAction", "tap ChallengeAction", "tap OneHitAction", "tap ContinueAction", "wait 1");
		// The counters persist across the restart: the penalty match raised the second field and
		// the second One Hit the fifth, and the global counter holds all three matches.
		Assert.Equal("0;1;0;0;2", PlayerPrefs.GetString("separatedScreenCountersStart"));
		Assert.Equal(3, PlayerPrefs.GetInt("globalScreenCounter"));
	}

	[Fact]
	public void DraggingTheHandleTurnsTheViewWithinItsLimits() {
		Play("FreeAction", "PenaltyKickAction");
		Transform anchor = Match.camController.anchor;
		Do("swipe 750 86 690 120 0.3");
		Assert.InRange(anchor.rotation.eulerAngles.y, 300, 310);
		Assert.InRange(anchor.rotation.eulerAngles.x, 355, 359.9f);
		// A longer drag is clamped at a yaw of 290 and a pitch of 355.
		Do("swipe 750 86 450 186 0.3");
		Assert.Equal(290, anchor.rotation.eulerAngles.y, 0.5f);
		Assert.Equal(355, anchor.rotation.eulerAngles.x, 0.5f);
	}
}
