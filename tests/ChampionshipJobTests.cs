/*
 * Plays the championship through the shared text commands and checks the state the player relies
 * on. PlayNextMatch reads the panes shown before a match and gets past them into the game. It lets
 * the opponent reply once and then keeps shooting until the match ends. It then goes back to the
 * championship screen and returns the pane text. Both tests reseed the engine's Random after the
 * constructor's launch, so every draw from that point on repeats.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The championship, from the country pick to the title, across a save and a restart.
public class ChampionshipJobTests : GameTest {
	// From the championship screen through its panes into the next match, played to its end, and back.
	string PlayNextMatch(string shot) {
		Do("wait 1.5");
		string panes = Screen();
		// Taps up to four times and stops once GameScene has loaded, so this works whatever number
		// of panes comes first.
		for (int i = 0; i < 4 && Application.loadedLevelName != "GameScene"; i++) Do("tap ContinueAction");
		Do("wait 0.5", "tap HideHelpAction");
		Do(shot);
		for (int i = 0; i < 20 && Match.opponentShotResult.text == ""; i++) Do("wait 0.5");
		Assert.Matches("Opponent's turn\n(SCORED|MISSED)!", Screen());
		for (int i = 0; i < 30 && !Global.matchInfo.matchEnded; i++) Kick(shot);
		Do("wait 2", "tap BackToChampAction", "wait 0.5");
		return panes;
	}

	void NewChampionship() {
		Do("tap ChampAction", "tap NewChampAction", "tap uk", "tap ContinueAction");
		Assert.Equal("ChampionshipScene", Application.loadedLevelName);
	}

	[Fact]
	public void WinningEveryMatchTakesTheTitleAcrossASaveAndARestart() {
		Random.seed = 1;
		NewChampionship();
		string group = PlayNextMatch(Straight);
		Assert.Contains("Group stage", group);
		Assert.Contains("Ukraine", group);
		Assert.Equal(3, Global.championship.groupScores[0]);
		// Assert.Equal compares the arrays element by element, so the values held here must match
		// the ones loaded after the restart.
		int[] scores = Global.championship.groupScores;
		Do("wait 1.5", "tap ToggleBackToMain", "tap SaveAndExitAction");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Restart();
		Do("tap ChampAction", "tap LoadChampAction");
		Assert.Equal("ChampionshipScene", Application.loadedLevelName);
		Assert.Equal(scores, Global.championship.groupScores);
		Assert.Same(Global.nations[1], Global.championship.playerNation);
		List<string> phases = new List<string>();
		// Plays at most eight more matches; phases keeps each announced stage once, in the order
		// it was first seen.
		for (int i = 0; i < 8 && Global.championship.phase != ChampionshipInfo.ChampionshipPhase.Finished; i++) {
			string panes = PlayNextMatch(Straight);
			Assert.True(Global.matchInfo.matchWonByPlayer);
			foreach (string p in new[] { "Quarter-finals!", "Semi-finals!", "Finals!" }) if (panes.Contains(p) && !phases.Contains(p)) phases.Add(p);
		}
		Assert.Equal(new[] { "Quarter-finals!", "Semi-finals!", "Finals!" }, phases);
		Do("wait 1.5");
		Assert.Contains("Summary", Screen());
		Do("wait 4");
		Assert.Contains("CHAMPIONS!", Screen());
		Assert.Equal(Global.player.moneys, PlayerPrefs.GetInt("PlayerMoney"));
		Assert.True(Global.player.moneys > 11000);
		// A finished championship can no longer be loaded.
		Assert.False(Global.CanLoadChampionship());
		Do("wait 9");
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void ADrawAfterFiveBallsIsExtendedByFive() {
		Random.seed = 2;
		NewChampionship();
		// Uses two Continue taps instead of PlayNextMatch, so the first match can be played ball
		// by ball.
		Do("wait 1.5", "tap ContinueAction", "tap ContinueAction", "wait 0.5", "tap HideHelpAction");
		for (int ball = 0; ball < 5; ball++) Kick(Wide);
		string shown = Screen();
		Assert.Contains("BALL 6\n", shown);
		Assert.Contains("DRAW!\nMatch extended to 10 shots\n", shown);
		for (int ball = 0; ball < 5; ball++) {
			Assert.False(Global.matchInfo.matchEnded);
			Kick(Straight);
		}
		Assert.True(Global.matchInfo.matchEnded);
		Assert.Equal(10, Global.matchInfo.TotalBalls());
	}
}
