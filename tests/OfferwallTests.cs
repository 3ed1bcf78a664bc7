using Xunit;

public class OfferwallTests : SceneTest {

	int stops;

	public OfferwallTests()
	{
		MenuScene.Build();
		Tap2.OnStopLoading += OnStopLoading;
	}

	void OnStopLoading()
	{
		stops++;
	}

	public override void Dispose()
	{
		Tap2.OnStopLoading -= OnStopLoading;
		base.Dispose();
	}

	[Fact]
	public void GetFreeShowsThePlacementOnceUserIdAndSyncArrived()
	{
		Assert.False(Tap2.showOfferwall());

		Play("Tap2 Tap2OnUIDReady 1;1_u42", "Tap2 Tap2OnCurrencyChanged 1;1_0", "MainMenu OnButtonGetFreeClick");
		Assert.Contains("Tapjoy offerwall shown: Offerwall", console.ToString());
		Assert.Equal(1, stops);
		Assert.True(Tap2.showOfferwall());
	}

	[Fact]
	public void ANewSyncStartsThePartners()
	{
		Play("Tap2 Tap2OnUIDReady u42", "Tap2 Tap2OnSyncChanged 1;1");
		Assert.True(Tap2.showOfferwall());
	}

	[Fact]
	public void WithoutATapjoyKeyTheOfferwallIsNotShown()
	{
		Tap2Settings.tapjoySDK_Key = "";
		Play("Tap2 Tap2OnUIDReady 1;1_u42", "Tap2 Tap2OnCurrencyChanged 1;1_0");
		Assert.Contains("Tapjoy Connect Failure", console.ToString());
		Assert.False(Tap2.showOfferwall());
	}

	[Fact]
	public void ARequestFailureStopsTheLoading()
	{
		Tap2Settings.tapjoyPlacementName = "";
		Play("Tap2 Tap2OnUIDReady 1;1_u42", "Tap2 Tap2OnCurrencyChanged 1;1_0");
		Assert.Contains("HandlePlacementRequestFailure", console.ToString());
		Assert.Equal(1, stops);
	}

}
