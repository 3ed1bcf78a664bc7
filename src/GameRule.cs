/*
 * Keeps the game's persistent progress in PlayerPrefs: the best score, the elexir count, the
 * chosen player and a lock flag for each of five princess indices. It also holds fixed tables of
 * lives, unlock scores and unlock costs per index. setNewHiScore ties these together: a higher
 * score is saved, then each still-locked princess whose unlock score it reaches is unlocked and
 * returned. Reset deletes every PlayerPrefs key, so lock flags are seeded again on the next
 * isLockedPrincess call.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameRule  {

	public static string playerPrefsName = "CurrentPlayer";
	/// <summary>
	/// Lock keys are this prefix plus the index, so "PlayerLocked3" for index 3; a stored 1 means
	/// unlocked and 0 means locked.
	/// </summary>
	public static string playerUnLocked = "PlayerLocked";

	public static string bestHiScorePref = "BestHiScore";
	public static string ElexirCount = "ElexirCount";

	public static int ElexirCost=50;
	/// <summary>
	/// Bounds the loops in nextLockedPrincess and setNewHiScore to indices 0 through 4.
	/// </summary>
	private static int PrincessCount = 5;

	public static int getPrincessLives (int index)
	{
		switch (index) {
		case 1:
			return 3;
				case 2:
			return 4;
				case 3:
			return 5;
				case 4:
			return 7;
		default:
			return 2;
		}
	}

	public static int getPrincessUnlockScore (int index)
	{
		switch (index) {
		case 1:
			return 50;
				case 2:
			return 100;
				case 3:
			return 200;
				case 4:
			return 300;
		default:
			return 0;
		}
	}

	public static int getPrincessUnlockCost (int index)
	{
		// Costs scale with ElexirCost: with 50, index 1 costs 100, index 2 costs 250 and index 3
		// costs 500, while every other index costs 0.
		switch (index) {
		case 1:
			return ElexirCost*2;
				case 2:
			return ElexirCost*5;
				case 3:
			return ElexirCost*10;
				case 4:
			return 0;
		default:
			return 0;
		}
	}

	public static bool isLockedPrincess(int index)
	{
		int value = 0;
		
		// Reading has a side effect: the first query for an index stores its default, with index 0
		// starting unlocked and every other index locked.
		if(PlayerPrefs.HasKey(playerUnLocked+index)){
			value = PlayerPrefs.GetInt (playerUnLocked+index);
		}else{
			if(index == 0)
				value = 1;
			PlayerPrefs.SetInt(playerUnLocked+index,value);
		}

		return value == 0;
	}

	public static int nextLockedPrincess(){
		// Stays -1 when all five indices are unlocked; otherwise it becomes the lowest locked
		// index.
		int closestLockedPrincess=-1;
		
		for (int i=0; i<PrincessCount; i++)
		{
			if (isLockedPrincess(i))
			{
				closestLockedPrincess = i;
				break;
			}
		}
		
		return closestLockedPrincess;
	}



	public static void Reset()
	{
		PlayerPrefs.DeleteAll ();
	}

	/// <summary>
	/// metodo che setta il nuovo record  
	/// </summary>
	/// <param name="value">Value.</param>
	public static List<int> setNewHiScore(int value)
	{
		//valore di risposta
		List<int> perNuovoRecord = null;

		int storedValue = getBestHiScore ();
		// An equal score changes nothing. With 120 stored and 210 passed, any still-locked index
		// among 1, 2 and 3 unlocks, since 50, 100 and 200 are at most 210, while index 4 needs
		// 300.
		if (value > storedValue) {
			PlayerPrefs.SetInt(bestHiScorePref,value);
			//unlock players con il nuovo record
			for (int i=0; i<PrincessCount; i++)
			{
				if (isLockedPrincess(i) && value>=getPrincessUnlockScore(i))
				{
					PlayerPrefs.SetInt(playerUnLocked+i,1);
					
					if(perNuovoRecord==null)
						perNuovoRecord = new List<int>();
					perNuovoRecord.Add(i);
				}
			}
		}

		// Null rather than an empty list when the record is not beaten or nothing new unlocks, so
		// callers must check for null.
		return perNuovoRecord;
	}

	public static void unlockPrincess(int index){
		PlayerPrefs.SetInt(playerUnLocked+index,1);
	}

	public static int getBestHiScore()
	{
		return PlayerPrefs.GetInt(bestHiScorePref,0);
	}

	public static int getCurrentPlayer()
	{
		return PlayerPrefs.GetInt(playerPrefsName,0);
	}
	
	public static void setCurrentPlayer(int value)
	{
		PlayerPrefs.SetInt(playerPrefsName,value);
	}

	public static int getElexirCount()
	{
		return PlayerPrefs.GetInt(ElexirCount,0);
	}

	public static void setElexirCount(int value)
	{
		PlayerPrefs.SetInt(ElexirCount,value);
	}

}
