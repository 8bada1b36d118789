/*
 * Tests that drive the game's championship, match reward, payment, advert rotation and shot error
 * code and check the results. Championship tests seed Random, pick the first nation, start a
 * championship and feed scores into AdvancePhase, one call per group round or knockout match, then
 * check phases, ladder slots and elimination. Money tests finish matches and read the saved total
 * back from PlayerPrefs, the advert test reads only the log text each call adds, and the shot test
 * samples twenty error-adjusted shots.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The rules the jobs rest on, through the game's own classes after a launch.
public class ChampionshipRuleTests : GameTest {
	/// <summary>
	/// Seeding Random before starting makes each test see the same draw for the same seed.
	/// </summary>
	ChampionshipInfo NewChampionship(int seed) {
		Random.seed = seed;
		Global.player.currentNation = Global.nations[0];
		return Global.StartNewChampionship();
	}

	[Fact]
	public void WinningTheGroupPutsThePlayerOnTheLadderByGroup() {
		ChampionshipInfo c = NewChampionship(1);
		Assert.Equal(4, c.groupMembers.Distinct().Count());
		// Three 5-0 wins give nine points, three per win, and the asserts expect 18 points across
		// the group.
		for (int round = 0; round < 3; round++) c.AdvancePhase(5, 0);
		Assert.Equal(ChampionshipInfo.ChampionshipPhase.Quarter, c.phase);
		Assert.Equal(9, c.groupScores[0]);
		Assert.Equal(18, c.groupScores.Sum());
		Assert.False(c.eliminated);
		// Group A maps to slot 0, B to 4, C to 2, D to 6; for group C the player sits at 2 and the
		// opponent at 2^1 = 3.
		Assert.Equal(new[] { 0, 4, 2, 6 }["ABCD".IndexOf(c.groupName)], c.playerLadderPos);
		Assert.Same(c.playerNation, c.quarter[c.playerLadderPos]);
		Assert.Same(c.currentOpponent, c.quarter[c.playerLadderPos ^ 1]);
		Assert.Contains(c.currentOpponent, c.groupMembers);
		Assert.Equal(8, c.quarter.Distinct().Count());
	}

	[Fact]
	public void LosingEveryGroupMatchEliminates() {
		ChampionshipInfo c = NewChampionship(2);
		for (int round = 0; round < 3; round++) c.AdvancePhase(0, 1);
		Assert.True(c.eliminated);
		Assert.Equal(0, c.groupScores[0]);
		Assert.NotSame(c.playerNation, c.groupWinner);
		// Losing every group match leaves no quarter slot filled.
		Assert.All(c.quarter, n => Assert.Null(n));
	}

	[Fact]
	public void KnockoutWinsLeadToTheFinalAndALossEliminates() {
		ChampionshipInfo c = NewChampionship(3);
		for (int round = 0; round < 3; round++) c.AdvancePhase(5, 0);
		int pos = c.playerLadderPos;
		// A knockout win halves the ladder position: from slot 6 the semi slot is 3 and the
		// opponent sits at 3^1 = 2.
		c.AdvancePhase(3, 1);
		Assert.Equal(ChampionshipInfo.ChampionshipPhase.Semi, c.phase);
		Assert.Equal(pos / 2, c.playerLadderPos);
		Assert.Same(c.playerNation, c.semi[pos / 2]);
		// Each semi slot holds one of the two quarter entrants paired at 2i and 2i+1.
		for (int i = 0; i < 4; i++) Assert.Contains(c.semi[i], new[] { c.quarter[i * 2], c.quarter[i * 2 + 1] });
		Assert.Same(c.semi[c.playerLadderPos ^ 1], c.currentOpponent);
		c.AdvancePhase(3, 1);
		Assert.Equal(ChampionshipInfo.ChampionshipPhase.Final, c.phase);
		Assert.Same(c.playerNation, c.final[c.playerLadderPos]);
		Assert.Same(c.final[c.playerLadderPos ^ 1], c.currentOpponent);
		// Losing the final still ends in Finished and counts as elimination.
		c.AdvancePhase(1, 2);
		Assert.Equal(ChampionshipInfo.ChampionshipPhase.Finished, c.phase);
		Assert.True(c.eliminated);
	}

	[Fact]
	public void LosingTheSemiPutsItsWinnerInTheFinal() {
		ChampionshipInfo c = NewChampionship(3);
		// Three 3-1 group wins plus a quarter win bring the player to the semi, so the opponent
		// read next is the semi opponent.
		for (int round = 0; round < 4; round++) c.AdvancePhase(3, 1);
		Nationality winner = c.currentOpponent;
		c.AdvancePhase(1, 2);
		Assert.True(c.eliminated);
		Assert.Same(winner, c.final[c.playerLadderPos]);
		Assert.DoesNotContain(c.playerNation, c.final);
	}

	[Fact]
	public void SaveThenLoadRestoresEveryPhase() {
		ChampionshipInfo c = NewChampionship(4);
		c.AdvancePhase(5, 0);
		// Four passes cover GroupStage, Quarter, Semi and Final; two more wins finish the group,
		// and each later 2-1 win moves one round on.
		for (int phase = 0; phase < 4; phase++) {
			c.Save();
			ChampionshipInfo l = new ChampionshipInfo();
			l.Load();
			Assert.Equal(c.phase, l.phase);
			Assert.Same(c.playerNation, l.playerNation);
			Assert.Same(c.currentOpponent, l.currentOpponent);
			Assert.Equal(c.playerLadderPos, l.playerLadderPos);
			// Group data is compared only up to Quarter, each bracket array from the phase it is
			// filled in.
			if (c.phase <= ChampionshipInfo.ChampionshipPhase.Quarter) {
				Assert.Equal(c.groupMembers, l.groupMembers);
				Assert.Equal(c.groupScores, l.groupScores);
			}
			if (c.phase >= ChampionshipInfo.ChampionshipPhase.Quarter) Assert.Equal(c.quarter, l.quarter);
			if (c.phase >= ChampionshipInfo.ChampionshipPhase.Semi) Assert.Equal(c.semi, l.semi);
			if (c.phase == ChampionshipInfo.ChampionshipPhase.Final) Assert.Equal(c.final, l.final);
			if (c.phase == ChampionshipInfo.ChampionshipPhase.GroupStage) {
				c.AdvancePhase(5, 0);
				c.AdvancePhase(5, 0);
			} else c.AdvancePhase(2, 1);
		}
	}
}

public class MoneyRuleTests : GameTest {
	[Fact]
	public void AMatchRewardsByTierAndDoublesForAWinAndSaves() {
		int before = Global.player.moneys;
		MatchInfo lost = new MatchInfo(Global.nations[0], Global.nations[1], MatchInfo.MatchType.Penalty, 2);
		// Level scores of 3-3 do not count as a win, while four player goals against none do.
		lost.ballsGoal = lost.opponentGoals = 3;
		lost.FinishMatch();
		Assert.False(lost.matchWonByPlayer);
		// With the last constructor argument 2, a loss pays an even amount from 200 to 398.
		Assert.InRange(lost.rewardedMoneys, 200, 398);
		Assert.Equal(0, lost.rewardedMoneys % 2);
		MatchInfo won = new MatchInfo(Global.nations[0], Global.nations[1], MatchInfo.MatchType.Penalty, 2);
		won.ballsGoal = 4;
		won.FinishMatch();
		Assert.True(won.matchWonByPlayer);
		Assert.InRange(won.rewardedMoneys, 500, 896);
		// Both rewards are added to the balance and saved under PlayerMoney.
		Assert.Equal(before + lost.rewardedMoneys + won.rewardedMoneys, PlayerPrefs.GetInt("PlayerMoney"));
	}

	[Fact]
	public void PayingMoreThanThePlayerHasChangesNothing() {
		Player p = Global.player;
		p.moneys = 600;
		// One over the balance is refused and leaves it unchanged; the exact balance is accepted
		// down to zero.
		Assert.False(p.Pay(601));
		Assert.Equal(600, p.moneys);
		Assert.True(p.Pay(600));
		Assert.Equal(0, p.moneys);
	}
}

public class AdvertRuleTests : GameTest {
	[Fact]
	public void RotationShowsOnTheThirdAndTheFourthPlacementOnTheFifthCountedScreen() {
		for (int call = 1; call <= 5; call++) {
			// The log length before the call marks where this call's output starts.
			int shown = log.ToString().Length;
			AdsHandler.DisplayWithRotation(Keys.placementNameFullscreenRotation, Keys.placementNameFullscreenRotation4);
			string now = log.ToString().Substring(shown);
			Assert.Equal(call == 3, now.Contains("showing fullscreen_rotation\n"));
			Assert.Equal(call == 5, now.Contains("showing fullscreen_rotationx4"));
			Engine.Run(0.1f);
		}
	}
}

public class ShotRuleTests {
	[Fact]
	public void AnErrorTurnsShotsToBothSides() {
		Random.seed = 1;
		bool left = false, right = false;
		for (int i = 0; i < 20; i++) {
			ShotInfo s = new ShotInfo(Vector3.zero, Vector3.forward, 1, Vector3.zero, 20, new Vector2(0, 0));
			s.AdjustByError(0.5f);
			// The flags are OR-ed over twenty shots, so one shot to each side is enough to pass.
			left |= s.direction.x < 0;
			right |= s.direction.x > 0;
		}
		Assert.True(left && right);
	}
}
