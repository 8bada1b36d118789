/*
 * Holds the game's shared static state: the fixed nation table, the current championship and
 * match, the persistent player, the game state and the purchase flag. StartNewChampionship,
 * StartNewMatch and StartDuelMatch each build an object, store it in the matching static field and
 * return it. The purchase status is read from PlayerPrefs at class initialization and written back
 * by UpdateCashStatus.
 */
using UnityEngine;

public class Global {

	public enum GameState {FreeKick, PenaltyKick, ChampNew, ChampBeingLoaded, Championship, Finished, OneHitChallenge, TimeAttackChallenge};

    public static int sessions;
    public static ChampionshipInfo championship;
    public static MatchInfo matchInfo;

    private static bool isInited = false;

    
    /// <summary>
    /// Each Nationality takes its num from currentNationNum, so these entries are numbered in
    /// listed order and num matches the array index; ChampionshipInfo relies on this when it looks
    /// up nations by saved number.
    /// </summary>
    public static Nationality[] nations = new Nationality[] {
        new Nationality("Poland", "pl", "polandtxtr", 36f, Color.red),
        new Nationality("Ukraine", "uk", "ukaraina", 36f, Color.yellow),
        new Nationality("Spain", "es", "hiszpania", 352f, Color.red),
        
        new Nationality("Netherlands", "nl", "niderlandy", 36f, Color.black),
        new Nationality("Germany", "de", "niemcy", 36f, Color.white),
        new Nationality("Italy", "it", "wlochy", 36f, Color.white),
        
        new Nationality("England", "gb_eng", "anglia", 351f, Color.white),
        new Nationality("Russia", "ru", "rosja", 36f, Color.red),
        new Nationality("Croatia", "hr", "chorwacja", 345f, Color.blue),

        new Nationality("Greece", "gr", "grecja", 248f, Color.white),
        new Nationality("Portugal", "pt", "portugalia", 296f, Color.red),
        new Nationality("Sweden", "se", "szwecja", 293f, Color.yellow),

        new Nationality("Denmark", "dk", "dania", 351f, Color.red),
        new Nationality("France", "fr", "francja", 36f, Color.white),
        new Nationality("Czech\nRepublic", "cz", "czechy", 358f, Color.red),

        new Nationality("Republic\nof Ireland", "ie", "irlandia", 36f, Color.white), 
        
    };

    public static int czyPalec = 0;

    public static int sceneAddCounter = 4;

    public static int currentNationNum = 0;

    public static int jumpedToShopFromScene = -1;

    /// <summary>
    /// Creating the Player loads its saved progress from PlayerPrefs during static initialization.
    /// </summary>
    public static Player player = new Player();
    public static GameState gameState = GameState.ChampNew;

    /// <summary>
    /// Read once when the class initializes; after that, UpdateCashStatus keeps this field and the
    /// stored value in step.
    /// </summary>
    public static bool purchaseDone = PlayerPrefs.GetInt("CashShopStatus", 0) == 1;
    public static bool appstoreInit = false;

    public static bool entry = true;

    public static int matchPlayed = 0;

    
	
    /// <summary>
    /// Runs the one-time setup only on the first call; later calls do nothing.
    /// </summary>
    public static void Init() {
        if (!isInited) {
            Application.targetFrameRate = 60;
            AdsHandler.Init();
            AppRate.Init();
            ScreenCounter.Init();
            isInited = true;
        }
    }

    /// <summary>
    /// The new championship immediately draws a fresh group; calling Load on the returned object
    /// afterwards overwrites the drawn values with a saved run.
    /// </summary>
    public static ChampionshipInfo StartNewChampionship() {
        ChampionshipInfo info = new ChampionshipInfo();
        championship = info;
        return info;
    }

    public static bool CanLoadChampionship() {
        return PlayerPrefs.GetInt("IsChampSaved") == 1;
    }

    public static MatchInfo DebugMatch() {
        MatchInfo inf = new MatchInfo();
        matchInfo = inf;
        return inf;
    }

    public static MatchInfo StartNewMatch(Nationality n1, Nationality n2, MatchInfo.MatchType type, int tier) {
        MatchInfo inf = new MatchInfo(n1, n2, type, tier);
        matchInfo = inf;
        return inf;
    }

    /// <summary>
    /// Draws two different nation indices by redrawing the second until it differs from the first.
    /// </summary>
    public static MatchInfo StartDuelMatch() {
        int n1 = Random.Range(0, nations.Length);
        int n2;
        do {
            n2 = Random.Range(0, nations.Length);
        } while (n1 == n2);

        MatchInfo inf = new MatchInfo(nations[n1], nations[n2], MatchInfo.MatchType.Penalty, 1);
        matchInfo = inf;
        return inf;
    }
    
    /// <summary>
    /// Hides the banner, updates the flag and writes it to PlayerPrefs with an immediate save, so
    /// the status survives a restart.
    /// </summary>
    public static void UpdateCashStatus(bool newStatus) {
        AdsHandler.RemoveBannerFromView();
        purchaseDone = newStatus;
        PlayerPrefs.SetInt("CashShopStatus", newStatus ? 1 : 0);
        PlayerPrefs.Save();
    }
}
