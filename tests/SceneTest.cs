using System;
using System.IO;
using TapjoyUnity;
using UnityEngine;
using Xunit;

// The engine stand-in keeps static state: the tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts each test from a cleared store and scene, with the console captured.
/// </summary>
public abstract class SceneTest : IDisposable {

	readonly TextWriter consoleOut = Console.Out;
	protected readonly StringWriter console = new StringWriter();

	protected SceneTest()
	{
		foreach (GameObject go in UnityEngine.Object.FindObjectsOfType<GameObject>())
			UnityEngine.Object.DestroyImmediate(go);
		PlayerPrefs.DeleteAll();
		Tap2.state = Tap2.State.NotInited;
		Tapjoy.IsConnected = false;
		Tap2Settings.debug_log_mode = Tap2Settings.DebugLogMode.DEBUG_LOG_MODE_ALL;
		Tap2Settings.tapjoyPlacementName = "Offerwall";
		MonetizeSettings.showOffersWhenDoNotHaveCurrency = true;
		Console.SetOut(console);
	}

	public virtual void Dispose()
	{
		Console.SetOut(consoleOut);
	}

	/// <summary>
	/// Host events, one a line, as the start reads them.
	/// </summary>
	protected static void Play(params string[] lines)
	{
		MenuScene.Run(new StringReader(string.Join("\n", lines)));
	}

	protected static Monetize AddWallet()
	{
		Monetize wallet = new GameObject("Monetize").AddComponent<Monetize>();
		wallet.gameObject.SendMessage("Start");
		return wallet;
	}

}
