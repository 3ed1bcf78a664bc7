using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : SceneTest {

	public MenuTests()
	{
		MenuScene.Build();
	}

	static string Label(string name)
	{
		return GameObject.Find(name).GetComponent<Text>().text;
	}

	[Fact]
	public void BuyingAnElexirCostsFiftyCoins()
	{
		Play("MainMenu OnButtonBuyElexirClick");
		Assert.Equal(50, Monetize.Instance.Currency);
		Assert.Equal("1", Label("ElexirCount"));

		Monetize.Instance.RemoveCurrency(30);
		Play("MainMenu OnButtonBuyElexirClick");
		Assert.Equal(20, Monetize.Instance.Currency);
		Assert.Equal("1", Label("ElexirCount"));
	}

	[Fact]
	public void UnlockingTakesTheCostAndMakesTheCharacterCurrent()
	{
		Play("PlayerSelection SetPlayer 1", "MainMenu OnButtonUnlockClick");
		Assert.Equal(0, Monetize.Instance.Currency);
		Assert.False(GameRule.isLockedPrincess(1));
		Assert.Equal(1, GameRule.getCurrentPlayer());

		Play("PlayerSelection SetPlayer 2", "MainMenu OnButtonUnlockClick");
		Assert.True(GameRule.isLockedPrincess(2));
		Assert.Equal(1, GameRule.getCurrentPlayer());
	}

	[Fact]
	public void TheSelectionStartsAtTheCurrentPlayerAndOnlyAnUnlockedOneBecomesCurrent()
	{
		GameRule.unlockPrincess(3);
		GameRule.setCurrentPlayer(3);
		Play("frame");
		Assert.Equal(3, Object.FindObjectOfType<QUABERENPlayerSelection>().currentPlayer);

		Play("PlayerSelection SetPlayer 2");
		Assert.Equal(3, GameRule.getCurrentPlayer());

		GameRule.unlockPrincess(2);
		Play("PlayerSelection SetPlayer 2");
		Assert.Equal(2, GameRule.getCurrentPlayer());
	}

	[Fact]
	public void SwitchPanelSetsTheTriggerAndClicks()
	{
		Play("MainMenu OnButtonSwitchPanelClick");
		Assert.Contains("MainMenu: animator trigger switchPanel", console.ToString());
		Assert.Contains("MainMenu: plays soundButtonClick", console.ToString());
	}

	[Fact]
	public void EscapeQuits()
	{
		bool quit = false;
		System.Action onQuit = () => quit = true;
		Application.quitting += onQuit;
		try {
			Play("frame");
			Assert.False(quit);
			Play("key Escape", "frame", "MainMenu OnButtonBuyElexirClick");
			Assert.True(quit);
			Assert.Equal(100, Monetize.Instance.Currency);
		} finally {
			Application.quitting -= onQuit;
		}
	}

	[Fact]
	public void TheOfferwallButtonFollowsTheBalance()
	{
		Play("frame");
		Assert.Equal("100", Label("OfferwallButton"));

		Monetize.Instance.AddCurrency(7);
		Assert.Equal("107", Label("OfferwallButton"));
		Monetize.Instance.RemoveCurrency(50);
		Assert.Equal("57", Label("OfferwallButton"));
	}

	[Fact]
	public void TheFpsLabelShowsTheSmoothedFrameTimeAndRate()
	{
		Play(Enumerable.Repeat("frame 0.02", 200).ToArray());
		Assert.EndsWith("20.0 ms (50 fps)\n", console.ToString());

		Object.FindObjectOfType<FPSDisplay>().show = false;
		console.GetStringBuilder().Clear();
		Play("frame");
		Assert.DoesNotContain("fps", console.ToString());
	}

}
