using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Tap2Tests : SceneTest {

	const string NativeInit = "com.tap2.tap2library.Tap2.init(";

	static GameObject AddTap2()
	{
		GameObject go = new GameObject("Tap2");
		go.AddComponent<Tap2>();
		return go;
	}

	[Fact]
	public void AwakeInitialisesOnceWithTheSettings()
	{
		Tap2Settings.appPrefix = "prefix7";
		try {
			AddTap2();
			Tap2.init();
			Tap2.hello();
		} finally {
			Tap2Settings.appPrefix = "";
		}
		Assert.Equal(Tap2.State.DoAuth, Tap2.state);
		string[] parts = console.ToString().Split(NativeInit);
		Assert.Equal(2, parts.Length);
		Assert.StartsWith(", prefix7, ", parts[1]);
		Assert.Contains("com.tap2.tap2library.Tap2.hello()", console.ToString());
	}

	[Fact]
	public void WithoutAutoConnectAwakeLeavesTheSdkUninitialised()
	{
		Tap2Settings.autoConnect = false;
		try {
			AddTap2();
		} finally {
			Tap2Settings.autoConnect = true;
		}
		Assert.Equal(Tap2.State.NotInited, Tap2.state);
		Assert.DoesNotContain(NativeInit, console.ToString());
	}

	[Fact]
	public void LogKeepsMessagesUpToTheModeAndAppendsToTheLogText()
	{
		Tap2 tap2 = AddTap2().GetComponent<Tap2>();
		tap2._logText = new GameObject("Log").AddComponent<Text>();
		Tap2Settings.debug_log_mode = Tap2Settings.DebugLogMode.DEBUG_LOG_MODE_ERRORS;

		Tap2.log(Tap2.DEBUG_LOG_MODE_ALL, "dropped");
		Tap2.log(Tap2.DEBUG_LOG_MODE_ERRORS, "kept");

		Assert.Equal("kept\n", tap2._logText.text);
		Assert.DoesNotContain("dropped", console.ToString());
	}

	[Fact]
	public void AUserIdAuthenticatesAndAnEmptyOrZeroOneFails()
	{
		GameObject tap2 = AddTap2();
		tap2.SendMessage("Tap2OnUIDReady", "1;1_u42");
		Assert.Equal(Tap2.State.AuthOk, Tap2.state);

		tap2.SendMessage("Tap2OnUIDReady", "1;1_");
		Assert.Equal(Tap2.State.AuthFail, Tap2.state);

		tap2.SendMessage("Tap2OnUIDReady", "u43");
		Assert.Equal(Tap2.State.AuthOk, Tap2.state);
		tap2.SendMessage("Tap2OnUIDReady", "00000000000000000000000000000000");
		Assert.Equal(Tap2.State.AuthFail, Tap2.state);
	}

	[Fact]
	public void ACurrencyChangeCreditsTheWallet()
	{
		MenuScene.Build();
		Play("Tap2 Tap2OnCurrencyChanged 1;1_30");
		Assert.Equal(130, Monetize.Instance.Currency);
	}

	[Fact]
	public void ACreditWithNoListenerIsKeptForTheNextOne()
	{
		AddTap2().SendMessage("Tap2OnCurrencyChanged", "20");

		Monetize wallet = AddWallet();
		Assert.Equal(100, wallet.Currency);
		RestartTap2().SendMessage("Tap2OnCurrencyChanged", "5");
		Assert.Equal(125, wallet.Currency);
		RestartTap2().SendMessage("Tap2OnCurrencyChanged", "1");
		Assert.Equal(126, wallet.Currency);
	}

	static GameObject RestartTap2()
	{
		Object.DestroyImmediate(GameObject.Find("Tap2"));
		Tap2.state = Tap2.State.NotInited;
		return AddTap2();
	}

}
