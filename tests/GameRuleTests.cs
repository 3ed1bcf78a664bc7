using System.Collections.Generic;
using System.Linq;
using Xunit;

public class GameRuleTests : SceneTest {

	static IEnumerable<T> ForEachCharacter<T>(System.Func<int, T> rule)
	{
		return Enumerable.Range(0, 5).Select(rule).ToList();
	}

	[Fact]
	public void LivesScoresAndCostsForEachCharacter()
	{
		Assert.Equal(new[] { 2, 3, 4, 5, 7 }, ForEachCharacter(GameRule.getPrincessLives));
		Assert.Equal(new[] { 0, 50, 100, 200, 300 }, ForEachCharacter(GameRule.getPrincessUnlockScore));
		Assert.Equal(new[] { 0, 100, 250, 500, 0 }, ForEachCharacter(GameRule.getPrincessUnlockCost));
	}

	[Fact]
	public void OnlyTheFirstCharacterStartsUnlocked()
	{
		Assert.Equal(new[] { false, true, true, true, true }, ForEachCharacter(GameRule.isLockedPrincess));
		Assert.Equal(1, GameRule.nextLockedPrincess());

		for (int i = 1; i < 5; i++)
			GameRule.unlockPrincess(i);
		Assert.Equal(-1, GameRule.nextLockedPrincess());
	}

	[Fact]
	public void OnlyAHigherScoreIsStoredAndUnlocks()
	{
		Assert.Equal(new List<int> { 1, 2 }, GameRule.setNewHiScore(100));
		Assert.Equal(100, GameRule.getBestHiScore());

		// Higher, but short of the next unlock.
		Assert.Null(GameRule.setNewHiScore(150));
		Assert.Equal(150, GameRule.getBestHiScore());

		// An equal or lower score unlocks nothing, even a character locked again since.
		UnityEngine.PlayerPrefs.SetInt(GameRule.playerUnLocked + 1, 0);
		Assert.Null(GameRule.setNewHiScore(150));
		Assert.Null(GameRule.setNewHiScore(60));
		Assert.Equal(150, GameRule.getBestHiScore());
		Assert.Equal(1, GameRule.nextLockedPrincess());
	}

	[Fact]
	public void CurrentPlayerAndElexirsLastUntilReset()
	{
		GameRule.setCurrentPlayer(2);
		GameRule.setElexirCount(4);
		GameRule.unlockPrincess(3);
		Assert.Equal(2, GameRule.getCurrentPlayer());
		Assert.Equal(4, GameRule.getElexirCount());

		GameRule.Reset();
		Assert.Equal(0, GameRule.getCurrentPlayer());
		Assert.Equal(0, GameRule.getElexirCount());
		Assert.True(GameRule.isLockedPrincess(3));
	}

}
