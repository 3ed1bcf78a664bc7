using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class MonetizeTests : SceneTest {

	[Fact]
	public void AddAndRemovePersistAndNotify()
	{
		List<int> changes = new List<int>();
		Monetize.CurrencyChanged listener = changes.Add;
		Monetize.OnCurrencyChanged += listener;
		try {
			Monetize wallet = AddWallet();
			Assert.Equal(100, wallet.Currency);

			wallet.AddCurrency(25);
			wallet.Reset();
			Assert.Equal(125, wallet.Currency);
			Assert.True(wallet.RemoveCurrency(60));
			wallet.Reset();
			Assert.Equal(65, wallet.Currency);
			Assert.Equal(new[] { 0, 25, 0, -60, 0 }, changes);
		} finally {
			Monetize.OnCurrencyChanged -= listener;
		}
	}

	[Fact]
	public void AShortfallKeepsTheBalanceAndOpensTheOfferwallWhenSetTo()
	{
		MenuScene.Build();
		Play("Tap2 Tap2OnUIDReady 1;1_u42", "Tap2 Tap2OnCurrencyChanged 1;1_0");

		Assert.False(Monetize.Instance.RemoveCurrency(101));
		Assert.Equal(100, Monetize.Instance.Currency);
		Assert.Contains("Tapjoy offerwall shown", console.ToString());

		MonetizeSettings.showOffersWhenDoNotHaveCurrency = false;
		console.GetStringBuilder().Clear();
		Assert.False(Monetize.Instance.RemoveCurrency(101));
		Assert.DoesNotContain("Tapjoy offerwall shown", console.ToString());
	}

	[Fact]
	public void ASecondCopyDestroysItself()
	{
		Monetize first = AddWallet();
		Monetize second = new GameObject("Monetize").AddComponent<Monetize>();

		Assert.True(second == null);
		Assert.Same(first, Monetize.Instance);
		Assert.Single(UnityEngine.Object.FindObjectsOfType<Monetize>());
	}

}
