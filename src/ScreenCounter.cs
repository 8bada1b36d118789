using UnityEngine;

public static class ScreenCounter 
{

	static int freeKickScreenStart;
	static int penaltyKickScreenStart;
	static int championshipScreenStart;
	static int timeAttackScreenStart;
	static int oneHitScreenStart;
	
	static int globalScreenCounter;

	static int freeKickScreenEnd;
	static int penaltyKickScreenEnd;
	static int championshipScreenEnd;
	static int timeAttackScreenEnd;
	static int oneHitScreenEnd;

	static int globalScreenCounterEnd;

	public static void Init()
	{
		#if UNITY_EDITOR || UNITY_EDITOR_WIN
					return;
		#endif
		string screenCounterStart = PlayerPrefs.GetString("separatedScreenCountersStart", "0;0;0;0;0");
		string screenCounterEnd = PlayerPrefs.GetString("separatedScreenCountersEnd", "0;0;0;0;0");

		globalScreenCounter = PlayerPrefs.GetInt("globalScreenCounter", 0);

		string[] splitedStart = screenCounterStart.Split(new char[] { ';' });
		string[] splitedEnd = screenCounterEnd.Split(new char[] { ';' });

		try 
		{
			freeKickScreenStart = int.Parse(splitedStart[0]);
			penaltyKickScreenStart = int.Parse(splitedStart[1]);
			championshipScreenStart = int.Parse(splitedStart[2]);
			timeAttackScreenStart = int.Parse(splitedStart[3]);
			oneHitScreenStart = int.Parse(splitedStart[4]);
			
			freeKickScreenEnd = int.Parse(splitedEnd[0]);
			penaltyKickScreenEnd = int.Parse(splitedEnd[1]);
			championshipScreenEnd = int.Parse(splitedEnd[2]);
			timeAttackScreenEnd = int.Parse(splitedEnd[3]);
			oneHitScreenEnd = int.Parse(splitedEnd[4]);
		}
		catch 
		{
			freeKickScreenStart = 0;
			penaltyKickScreenStart = 0;
			championshipScreenStart = 0;
			timeAttackScreenStart = 0;
			oneHitScreenStart = 0;
			
			freeKickScreenEnd = 0;
			penaltyKickScreenEnd = 0;
			championshipScreenEnd = 0;
			timeAttackScreenEnd = 0;
			oneHitScreenEnd = 0;
		}



	}

	public static int GetCurrentScreenCounterStart
	{
		get
		{
			switch (Global.gameState) 
			{
				case Global.GameState.Championship:
					return championshipScreenStart;
				case Global.GameState.FreeKick:
					return freeKickScreenStart;
				case Global.GameState.PenaltyKick:
					return penaltyKickScreenStart;
				case Global.GameState.OneHitChallenge:
					return oneHitScreenStart;
				case Global.GameState.TimeAttackChallenge:
					return timeAttackScreenStart;
				default:
					Debug.LogWarning("Screen counter don't recognize Game State");
					return -1;
			}
		}
	}

	public static int GetCurrentScreenCounterEnd
	{
		get
		{
			switch (Global.gameState) 
			{
				case Global.GameState.Championship:
					return championshipScreenEnd;
				case Global.GameState.FreeKick:
					return freeKickScreenEnd;
				case Global.GameState.PenaltyKick:
					return penaltyKickScreenEnd;
				case Global.GameState.OneHitChallenge:
					return oneHitScreenEnd;
				case Global.GameState.TimeAttackChallenge:
					return timeAttackScreenEnd;
				default:
					Debug.LogWarning("Screen counter don't recognize Game State");
					return -1;
			}
		}
	}

	public static int GetGlobalScreenCounter
	{
		get
		{
			return globalScreenCounter;
		}
	}


	public static void IncreaseScreenCounterStart()
	{
		#if UNITY_EDITOR || UNITY_EDITOR_WIN
					return;
		#endif
		if(Application.loadedLevelName != "GameScene")
		{
			Debug.LogWarning("This isn't match scene, returning from counter");
			return;
		}

		globalScreenCounter++;

		switch (Global.gameState) 
		{
			case Global.GameState.Championship:
				championshipScreenStart ++;
				break;
			case Global.GameState.FreeKick:
				freeKickScreenStart ++;
				break;
			case Global.GameState.PenaltyKick:
				penaltyKickScreenStart ++;
				break;
			case Global.GameState.OneHitChallenge:
				oneHitScreenStart ++;
				break;
			case Global.GameState.TimeAttackChallenge:
				timeAttackScreenStart ++;
				break;
			default:
				Debug.LogWarning("Screen counter don't recognize Game State");
				break;
		}

		//save global counter
		PlayerPrefs.SetInt("globalScreenCounter", globalScreenCounter);
		
		//save separated counters
		string splitedStringStart = freeKickScreenStart + ";" + 
									penaltyKickScreenStart + ";" + 
									championshipScreenStart + ";" + 
									timeAttackScreenStart + ";" + 
									oneHitScreenStart;

		PlayerPrefs.SetString("separatedScreenCountersStart", splitedStringStart);

		PlayerPrefs.Save();

	}

	public static void IncreaseScreenCounterEnd()
	{
        #if UNITY_EDITOR || UNITY_EDITOR_WIN
                    return;
        #endif
		if(Application.loadedLevelName != "GameScene")
		{
            Debug.LogWarning("This isn't match scene, returning from counter");
            return;
        }

		switch (Global.gameState) 
		{
			case Global.GameState.Championship:
				championshipScreenEnd ++;
				break;
			case Global.GameState.FreeKick:
				freeKickScreenEnd ++;
				break;
			case Global.GameState.PenaltyKick:
				penaltyKickScreenEnd ++;
				break;
			case Global.GameState.OneHitChallenge:
				oneHitScreenEnd ++;
				break;
			case Global.GameState.TimeAttackChallenge:
				timeAttackScreenEnd ++;
				break;
			default:
				Debug.LogWarning("Screen counter don't recognize Game State");
				break;
		}

        //save separated counters
		string splitedStringEnd = freeKickScreenEnd + ";" + 
			penaltyKickScreenEnd + ";" + 
				championshipScreenEnd + ";" + 
				timeAttackScreenEnd + ";" + 
				oneHitScreenEnd;
		
		PlayerPrefs.SetString("separatedScreenCountersEnd", splitedStringEnd);

		PlayerPrefs.Save();
	}








}
