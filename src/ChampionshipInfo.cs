/*
 * Tracks one championship run for the player's nation: a four-team group stage, then a knockout
 * bracket of quarter, semi and final. The constructor draws the group from a pool of unused
 * nations. AdvancePhase is called after each player match with its score; it awards group points,
 * simulates the other fixtures and, when a stage ends, builds the next bracket array from the
 * previous one. The player's position is kept in playerLadderPos, which halves each round so it
 * follows the bracket. Save and Load store this state in PlayerPrefs as 'a'-separated nation
 * numbers, and InitNextMatch turns the current pairing into a MatchInfo.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ChampionshipInfo {

	/// <summary>
	/// Save stores the phase as its integer value, and InitNextMatch uses that value plus one as
	/// the match tier, so reordering these members changes saved games and rewards. Failed is
	/// reached only through Fail.
	/// </summary>
	public enum ChampionshipPhase {GroupStage, Quarter, Semi, Final, Finished, Failed};
	
    public string groupName;
    /// <summary>
    /// StartGroup puts the player's nation in slot 0 and the three opponents in slots 1 to 3, in
    /// the order they are met; groupScores is indexed the same way and gains 3 per win.
    /// </summary>
    public Nationality[] groupMembers = new Nationality[4];
    public int[] groupScores = new int[4];
	
	/// <summary>
	/// In each bracket, slots 2i and 2i+1 meet, and their winner takes slot i in the next array,
	/// which is why quarter has 8 slots, semi 4 and final 2.
	/// </summary>
	public Nationality[] quarter;
    public Nationality[] semi;
    public Nationality[] final;

    /// <summary>
    /// During the group stage this is the index in groupMembers of the opponent being played, from
    /// 1 to 3.
    /// </summary>
    public int currentRound = 1;
    public int roundsWon = 0;

    public Nationality playerNation;
    public Nationality currentOpponent;
    public Nationality groupWinner;

    /// <summary>
    /// Pool of nations not yet placed in the tournament; every draw through GetRandomNation removes
    /// the drawn nation, so a nation is not handed out twice.
    /// </summary>
    public ArrayList currentNations;
    static Dictionary<string, int> achievs;
    /// <summary>
    /// The player's slot in the current bracket array; integer halving moves it to the next round's
    /// slot, e.g. quarter slot 5 becomes semi slot 2 and then final slot 1.
    /// </summary>
    public int playerLadderPos;
    public Vector2[] scoreHistory;
    /// <summary>
    /// x holds the player's score and y the opponent's; Save writes both as integers.
    /// </summary>
    public Vector2 currentScores;
    public MatchInfo matchInfo;
	
    /// <summary>
    /// Nothing here clears this flag once it is set; from then on the bracket builders seat the
    /// nation that beat the player in the player's slot.
    /// </summary>
    public bool eliminated = false;

    public ChampionshipPhase phase;

	public ChampionshipInfo() {
        Debug.LogWarning("Calling championship constructor");
        // Copies the static nation list, so removals only shrink this championship's pool.
        currentNations = new ArrayList(Global.nations);
        
        // A player nation that is null or empty (num -1) falls back to the index saved under
        // PlayerNation, which is 0 when nothing was saved.
        playerNation = Global.player.currentNation != null && !Global.player.currentNation.isEmpty() ? 
                        Global.player.currentNation : Global.nations[PlayerPrefs.GetInt("PlayerNation")];
        
        // The player's nation leaves the pool first, so it cannot be drawn as an opponent.
        currentNations.Remove(playerNation);
        currentOpponent = GetRandomNation();
        groupMembers = new Nationality[4];
        // StartGroup redraws currentOpponent as group slot 1; the nation drawn just above stays
        // out of the pool.
        StartGroup();
        

        // The bracket arrays must exist before AdvanceFromGroup or Load write into them.
        quarter = new Nationality[8];
        semi = new Nationality[4];
        final = new Nationality[2];
        
	}

    public void AdvancePhase() {
        this.AdvancePhase(0, 0);
    }

    /// <summary>
    /// A draw counts as a loss, because only a strictly higher player score gives the player
    /// points. In the knockout phases the phase advances whether or not the player lost; a loss
    /// only sets eliminated, and the next bracket is still built.
    /// </summary>
    public void AdvancePhase(int playerScore, int opponentScore) {
        switch(phase) {
            case ChampionshipPhase.GroupStage:
                if (playerScore > opponentScore) groupScores[0] += 3;
                else groupScores[currentRound] += 3;

                // After the third group match, the last simulated fixture is played, the group is
                // ranked, the quarter bracket is built and the round counter restarts.
                if (currentRound == 3) {
                    phase = ChampionshipPhase.Quarter;
                    // Simulated fixture between members 1 and 3; a coin toss picks the winner, who
                    // gets 3 points.
                    if (Random.Range(0, 2) == 1) groupScores[1] += 3;
                    else groupScores[3] += 3;

                    AdvanceFromGroup();

                    currentRound = 1;
                    
                } else {
                    // Pre-increment advances the round before indexing, so finishing round 1 makes
                    // member 2 the opponent. The switch then simulates 1 against 2 after round 1
                    // and 2 against 3 after round 2; with 1 against 3 at the end, each pair of
                    // opponents meets once.
                    currentOpponent = groupMembers[++currentRound];
                    switch(currentRound) {
                        case 2: 
                            if (Random.Range(0, 2) == 1) groupScores[1] += 3;
                            else groupScores[2] += 3;
                        break;
                        case 3:
                            if (Random.Range(0, 2) == 1) groupScores[2] += 3;
                            else groupScores[3] += 3;
                        break;
                    }
                }

            break;

            case ChampionshipPhase.Quarter:
                // Losing marks elimination but does not stop the bracket: BuildSemiLadder carries
                // the winning opponent forward in the player's slot.
                if (playerScore < opponentScore) eliminated = true;
                phase = ChampionshipPhase.Semi;
                BuildSemiLadder();
                currentRound = 1;
                roundsWon = 0;

            break;
            case ChampionshipPhase.Semi:
                if (playerScore < opponentScore) eliminated = true;
                phase = ChampionshipPhase.Final;
                BuildFinalLadder();
                currentRound = 1;
                roundsWon = 0;

            break;
            case ChampionshipPhase.Final:
                if (playerScore < opponentScore) eliminated = true;
                phase = ChampionshipPhase.Finished;

            break;
        }
    }

    public void Fail() {
        phase = ChampionshipPhase.Failed;
    }

    /// <summary>
    /// Writes the saved flag, phase, ladder slot, player nation number and group letter, then a
    /// list of nation numbers that depends on the phase. That list holds 4 group members in the
    /// group stage, those plus 8 quarter slots in the quarter phase, 8 quarter plus 4 semi slots in
    /// the semi phase, and 8, 4 and 2 slots in the final. Load reads the list back by the same
    /// offsets, so Save and Load must change together.
    /// </summary>
    public void Save() {
        PlayerPrefs.SetInt("IsChampSaved", 1);
        PlayerPrefs.SetInt("CurrentPhase", (int)phase);
        PlayerPrefs.SetInt("PlayerLadderPos", playerLadderPos);
        PlayerPrefs.SetInt("PlayerNation", playerNation.num);
        PlayerPrefs.SetString("GroupName", groupName);

        // Each number is followed by 'a', so nations 2, 7 and 11 give "2a7a11a", with a trailing
        // separator.
        string t = string.Empty;
        string g = string.Empty;
        switch(phase) {
            case ChampionshipPhase.GroupStage:
                for (int i = 0; i < 4; i++) {
                    t += groupMembers[i].num + "a";
                    g += groupScores[i] + "a";
                    
                }
                
                // Group scores and the round counter are stored only in the group stage and the
                // quarter phase, where the group table is still restored.
                PlayerPrefs.SetString("SavedGroupScores", g);
                PlayerPrefs.SetInt("CurrentRound", currentRound);
            break;

            case ChampionshipPhase.Quarter:
                for (int i = 0; i < 4; i++) {
                    t += groupMembers[i].num + "a";
                    g += groupScores[i] + "a";
                }
                PlayerPrefs.SetString("SavedGroupScores", g);
                PlayerPrefs.SetInt("CurrentRound", currentRound);
                foreach(Nationality n in quarter) {
                    t += n.num + "a";
                }
            break;
            case ChampionshipPhase.Semi:
                foreach(Nationality n in quarter) {
                    t += n.num + "a";
                }
                foreach(Nationality n in semi) {
                    t += n.num + "a";
                }
            break;
            case ChampionshipPhase.Final:
                foreach(Nationality n in quarter) {
                    t += n.num + "a";
                }
                foreach(Nationality n in semi) {
                    t += n.num + "a";
                }
                foreach(Nationality n in final) {
                    t += n.num + "a";
                }
            break;
        }
        PlayerPrefs.SetString("CurrentNations", t);
        PlayerPrefs.SetInt("CurrentScorePlayer", (int)currentScores.x);
        PlayerPrefs.SetInt("CurrentScoreOpponent", (int)currentScores.y);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Rebuilds the state from PlayerPrefs when the saved flag is 1; otherwise it only logs. It
    /// writes into currentNations and the bracket arrays, so the constructor must have filled them
    /// first, and int.Parse throws on any malformed stored number.
    /// </summary>
    public void Load() {
        if (PlayerPrefs.GetInt("IsChampSaved") == 1) {
            phase = (ChampionshipPhase)PlayerPrefs.GetInt("CurrentPhase");
            playerLadderPos = PlayerPrefs.GetInt("PlayerLadderPos");
            Global.player.currentNation = playerNation = Global.nations[PlayerPrefs.GetInt("PlayerNation")];
            groupName = PlayerPrefs.GetString("GroupName", groupName);

            string[] savedNations = PlayerPrefs.GetString("CurrentNations").Split('a');
            // Splitting on 'a' leaves an empty last element because of the trailing separator, so
            // that element is dropped: "2a7a11a" splits into four parts and yields three nations.
            Nationality[] l = new Nationality[savedNations.Length - 1];
            for (int i = 0; i < savedNations.Length - 1; i++) {
                l[i] = Global.nations[int.Parse(savedNations[i])];
            }

            // Offsets mirror Save: in the quarter phase the quarter slots start at index 4; in the
            // semi and final phases quarter starts at 0, semi at 8 and final at 12. Finished and
            // Failed have no case, so only the header values are restored for them.
            switch(phase) {
                case ChampionshipPhase.GroupStage:
                    string[] savedScores = PlayerPrefs.GetString("SavedGroupScores").Split('a');
                    for (int i = 0; i < 4; i++) {
                        groupMembers[i] = l[i];
                        groupScores[i] = int.Parse(savedScores[i]);
                        // Loaded group members leave the pool so later draws do not repeat them.
                        currentNations.Remove(groupMembers[i]);
                    }
                    currentRound = PlayerPrefs.GetInt("CurrentRound");
                    currentOpponent = groupMembers[currentRound];
                break;

                case ChampionshipPhase.Quarter:
                    savedScores = PlayerPrefs.GetString("SavedGroupScores").Split('a');
                    for (int i = 0; i < 4; i++) {
                        groupMembers[i] = l[i];
                        groupScores[i] = int.Parse(savedScores[i]);
                        currentNations.Remove(groupMembers[i]);
                    }
                    for (int i = 0; i < 8; i++) {
                        quarter[i] = l[i + 4];
                    }
                    // The opponent holds the other slot of the player's pair: odd slots look one
                    // to the left and even slots one to the right, so slot 5 meets 4 and slot 2
                    // meets 3.
                    currentOpponent = quarter[playerLadderPos % 2 == 1 ? playerLadderPos - 1 : playerLadderPos + 1];
                break;

                case ChampionshipPhase.Semi:
                    for (int i = 0; i < 8; i++) {
                        quarter[i] = l[i];
                    }
                    for (int i = 0; i < 4; i++) {
                        semi[i] = l[i + 8];
                    }
                    currentOpponent = semi[playerLadderPos % 2 == 1 ? playerLadderPos - 1 : playerLadderPos + 1];
                break;

                case ChampionshipPhase.Final:
                    for (int i = 0; i < 8; i++) {
                        quarter[i] = l[i];
                    }
                    for (int i = 0; i < 4; i++) {
                        semi[i] = l[i + 8];
                    }
                    for (int i = 0; i < 2; i++) {
                        final[i] = l[i + 12];
                    }
                    currentOpponent = playerLadderPos == 0 ? final[1] : final[0];
                break;
            }

            currentScores = new Vector2(PlayerPrefs.GetInt("CurrentScorePlayer"), PlayerPrefs.GetInt("CurrentScoreOpponent"));
        } else {
            Debug.Log("No data saved");
        }
    }

    /// <summary>
    /// Resetting the flag is enough for Load and Global.CanLoadChampionship to treat the save as
    /// absent; the other keys stay in PlayerPrefs.
    /// </summary>
    public static void Clear() {
        PlayerPrefs.DeleteKey("CurrentPhase");
        PlayerPrefs.SetInt("IsChampSaved", 0);
    }

    /// <summary>
    /// Picks a random index in the pool (integer Random.Range excludes the upper bound), removes
    /// that nation and returns it. With an empty pool the range is 0 to 0, and indexing the empty
    /// list throws.
    /// </summary>
    public Nationality GetRandomNation() {
        int n = Random.Range(0, currentNations.Count);
        Nationality t = (Nationality)currentNations[n];
        currentNations.Remove(t);
        return t;
    }

    public void StartGroup() {
        // The group letter is random and only decides the player's quarter slot in
        // AdvanceFromGroup.
        int gNum = Random.Range(0, 4);
        groupName = gNum == 0 ? "A" : gNum == 1 ? "B" : gNum == 2 ? "C" : "D";
        groupMembers[0] = playerNation;
        currentOpponent = groupMembers[1] = GetRandomNation();
        groupMembers[2] = GetRandomNation();
        groupMembers[3] = GetRandomNation();
    }

    public void AdvanceFromGroup() {
        // Finds the group winner. The bar starts one above the player's score, so another member
        // wins only with at least 2 more points. Ties with the player go to the player, and among
        // the others the earliest slot wins because the comparison is strict. Example: scores 6,
        // 6, 3, 3 leave maxPos at 0.
        int max = groupScores[0] + 1;
        int maxPos = 0;
        int maxPos2 = 0;
        for (int i = 0; i < 4; i++) {
            if (groupScores[i] > max) {
                maxPos = i;
                max = groupScores[i];
            }
        }

        // Runner-up search. If the player won, any score beats -1, so the best of slots 1 to 3 is
        // taken. Otherwise the player stays second unless another member beats the player's score
        // plus one. With scores 6, 6, 3, 3 the runner-up is slot 1.
        max = maxPos == 0 ? -1 : groupScores[0] + 1;

        for (int i = 0; i < 4; i++) {
            if (i == maxPos) continue;
            if (groupScores[i] > max) {
                maxPos2 = i;
                max = groupScores[i];
            }
        }

        // Keeps the two qualifiers distinct by redrawing the runner-up while it equals the winner.
        while(maxPos == maxPos2) {
            maxPos2 = Random.Range(0, 4);
        }

        // When neither qualifier is the player, the player is out: the winner is recorded as
        // groupWinner, the runner-up becomes currentOpponent, and this branch builds no bracket.
        if (maxPos != 0 && maxPos2 != 0) {
            eliminated = true;
            groupWinner = groupMembers[maxPos];
            currentOpponent = groupMembers[maxPos2];
            
        } else {
            // Maps the group letter and finishing place to a quarter slot, so group winners meet
            // the runners-up of the paired group: A's winner (0) meets B's runner-up (1), B's
            // winner (4) meets A's runner-up (5), C's winner (2) meets D's runner-up (3), and D's
            // winner (6) meets C's runner-up (7).
            switch(groupName) {
                case "A":
                    if (maxPos == 0) {
                        playerLadderPos = 0;
                    } else if (maxPos2 == 0) {
                        playerLadderPos = 5;
                    }
                break;
                case "B":
                    if (maxPos == 0) {
                        playerLadderPos = 4;
                    } else if (maxPos2 == 0) {
                        playerLadderPos = 1;
                    }
                break;
                case "C":
                    if (maxPos == 0) {
                        playerLadderPos = 2;
                    } else if (maxPos2 == 0) {
                        playerLadderPos = 7;
                    }
                break;
                case "D":
                    if (maxPos == 0) {
                        playerLadderPos = 6;
                    } else if (maxPos2 == 0) {
                        playerLadderPos = 3;
                    }
                break;
            }
            // The opponent is whichever qualifier is not the player.
            currentOpponent = groupMembers[maxPos2 == 0 ? maxPos : maxPos2];
            StartLadder();
        }
    }   

    /// <summary>
    /// Seats the player, or groupWinner when eliminated is set, in its slot and the current
    /// opponent in the paired slot, then fills the other six slots with fresh draws from the pool.
    /// </summary>
    public void StartLadder() {

        quarter[playerLadderPos] = eliminated ? groupWinner : playerNation;

        int n = playerLadderPos % 2 == 1 ? playerLadderPos - 1 : playerLadderPos + 1;
        
        quarter[n] = currentOpponent;
        Debug.Log("Player at: " + playerLadderPos);
        for (int i = 0; i < 8; i++) {
            if (i != playerLadderPos && i != n) {
                quarter[i] = GetRandomNation();
            }
        }
    }

    /// <summary>
    /// Halves the slot to find the player's semi position and seats the player there, or the
    /// opponent who beat the player when eliminated is set. Each other semi slot i takes the
    /// coin-toss winner of quarter pair 2i and 2i+1; slot 1, for example, gets quarter 2 or 3. The
    /// new opponent is the paired semi slot.
    /// </summary>
    public void BuildSemiLadder() {
        playerLadderPos /= 2;
        semi[playerLadderPos] = eliminated ? currentOpponent : playerNation;
        Debug.Log("Player at: " + playerLadderPos);
        for (int i = 0; i < 4; i++) {
            if (i != playerLadderPos) {
                semi[i] = Random.Range(0, 2) == 0 ? quarter[i*2] : quarter[i*2 + 1];
            }
        }

        currentOpponent = semi[playerLadderPos % 2 == 1 ? playerLadderPos - 1 : playerLadderPos + 1];
    }

    /// <summary>
    /// Same pattern for the final: semi slots 0 and 1 feed final slot 0, and slots 2 and 3 feed
    /// slot 1, so the player's opponent is a coin-toss winner from the other half.
    /// </summary>
    public void BuildFinalLadder() {
        playerLadderPos /= 2;
        final[playerLadderPos] = eliminated ? currentOpponent : playerNation;

        if (playerLadderPos == 0) {
            final[1] = Random.Range(0, 2) == 0 ? semi[2] : semi[3];
            currentOpponent = final[1];
        } else {
            final[0] = Random.Range(0, 2) == 0 ? semi[0] : semi[1];
            currentOpponent = final[0];
        }

    }

    public void InitNextMatch() {
        // Integer Random.Range(0, 5) yields 0 to 4, so one match in five is a free kick and the
        // rest are penalties. The tier is the phase plus one, from 1 in the group stage to 4 in
        // the final, and MatchInfo multiplies the reward by it.
        matchInfo = Global.StartNewMatch(playerNation, currentOpponent, Random.Range(0, 5) == 0 ? MatchInfo.MatchType.FreeKick : MatchInfo.MatchType.Penalty, (int)phase+1);
    }

}
