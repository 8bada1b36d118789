/*
 * Keeps the player's money, upgrade levels and shot totals, with Load and Save mapping each value
 * to its own PlayerPrefs key.
 */
using UnityEngine;
using System.Collections;

public class Player {

    public int moneys;

    public int upgradeControlLevel;
    public int upgradeSpinningLevel;
    public int totalBallsGoal;
    public int totalBallsMissed;
    public int totalBallsDefended;

    public Hashtable stats;

    public Nationality currentNation;

    public Player()
    {
        // Loads the saved values, then sets both upgrades to level 10 and saves, so the stored
        // levels become 10 each time a Player is created.
        Load();

        UnlockAllUpgrades();
    }

    /// <summary>
    /// Deducts only when the balance covers the amount; it does not save, so callers must call Save
    /// to persist the new balance.
    /// </summary>
    public bool Pay(int amount)
    {
        if (moneys >= amount)
        {
            moneys -= amount;
			return true;
        }
        else
        {

            Debug.LogWarning("Not enough moneys (" + amount + "/" + moneys + ")");
            return false;
        }
    }

    public bool CanPay(int amount)
    {
        return moneys >= amount;
    }

    public void Save()
    {
        PlayerPrefs.SetInt("PlayerMoney", moneys);
        PlayerPrefs.SetInt("PlayerControl", upgradeControlLevel);
        PlayerPrefs.SetInt("PlayerSpin", upgradeSpinningLevel);
        PlayerPrefs.SetInt("PlayerTotalGoals", totalBallsGoal);
        PlayerPrefs.SetInt("PlayerTotalMisses", totalBallsMissed);
        PlayerPrefs.SetInt("PlayerTotalDefenses", totalBallsDefended);

        PlayerPrefs.Save();
    }

    public void Load()
    {
        // A first run starts with 1000 money and zero for every other value.
        moneys = PlayerPrefs.GetInt("PlayerMoney", 1000);
        upgradeControlLevel = PlayerPrefs.GetInt("PlayerControl",0);
        upgradeSpinningLevel = PlayerPrefs.GetInt("PlayerSpin", 0);
        totalBallsGoal = PlayerPrefs.GetInt("PlayerTotalGoals", 0);
        totalBallsMissed = PlayerPrefs.GetInt("PlayerTotalMisses", 0);
        totalBallsDefended = PlayerPrefs.GetInt("PlayerTotalDefenses", 0);
    }

    public void UnlockAllUpgrades()
    {
        upgradeControlLevel = 10;
        upgradeSpinningLevel = 10;
        Save();

    }

    /// <summary>
    /// Only saves the current values.
    /// </summary>
    public void SendScore() {
			Save();
	}
	
	public void CheckForUpgradeAchiev()
	{
		
		
	}
}
