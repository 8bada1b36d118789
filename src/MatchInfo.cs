/*
 * Holds one match's pairing, type, tier and shot counts; FinishMatch decides the winner and pays
 * the reward into Global.player.
 */
using UnityEngine;

public class MatchInfo
{
    public enum MatchType { FreeKick, Penalty, OneHitChallenge, TimeAttackChallenge };
    public MatchType matchType;
    public int tier;
	public Nationality player;
    public Nationality opponent;
    public int ballsMissed;
    public int ballsGoal;
    public int ballsDefended;
    public int opponentGoals;
    public int rewardedMoneys;
    public float difficulty;
    public bool matchEnded;
    public bool matchWonByPlayer;

    public MatchInfo()
    {
        Debug.LogWarning("Calling MatchInfo short constructor");
        matchType = MatchType.TimeAttackChallenge;
        player = Global.nations[0];
        opponent = Global.nations[1];
        tier = 1;
    }

    public MatchInfo(Nationality p, Nationality o, MatchType type, int t)
    {
        Debug.LogWarning("Calling MatchInfo long constructor");
        this.player = p;
        this.opponent = o;
        matchType = type;
        tier = t;
		
		
    }

    /// <summary>
    /// Counts every shot taken, whatever its outcome.
    /// </summary>
    public int TotalBalls()
    {
        return ballsMissed + ballsGoal + ballsDefended;
    }

    public void ResetMatch()
    {
        ballsMissed = ballsGoal = ballsDefended = opponentGoals = rewardedMoneys = 0;
    }

    /// <summary>
    /// A win needs strictly more goals than the opponent, so a draw counts as a loss. Integer
    /// Random.Range(100, 200) gives 100 to 199, which is multiplied by the tier; a win doubles that
    /// and adds 100. Example: tier 2 with a roll of 150 pays 300, or 700 when won. The player is
    /// saved at once.
    /// </summary>
    public void FinishMatch()
    {
        matchEnded = true;
        matchWonByPlayer = ballsGoal > opponentGoals;

        rewardedMoneys = Random.Range(100, 200) * tier;
        if (matchWonByPlayer)
            rewardedMoneys = rewardedMoneys * 2 + 100;

        Player p = Global.player;
        p.moneys += rewardedMoneys;
        p.Save();
    }
}
