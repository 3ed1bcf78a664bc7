/*
 * Holds the SDK's app credentials, debug level, partner switches and police texts in one
 * ScriptableObject, reached through static properties. Every property goes through Instance, which
 * loads the settings asset from Resources on first use and caches it, so callers never keep a
 * reference of their own. Every setter except debug_log_mode assigns only when the value differs
 * and then calls DirtyEditor. Tap2 reads these values in Awake, in its singleton getter, when
 * logging and during native initialisation.
 */
using System;
using System.IO;
using UnityEngine;

public class Tap2Settings : ScriptableObject {
    /// <summary>
    /// Tap2's hello log line reports this, followed by its random salt in parentheses.
    /// </summary>
    public const string SDK_VERSION = "4.0.3_u";
	
	const string tap2SettingsAssetName = "Tap2Settings";
	const string tap2SettingsPath      = "Extensions/Tap2/Resources";
	const string tap2SettingsAssetExtension = ".asset";

	static Tap2Settings instance;

	/// <summary>
	/// Loads lazily. Any exception from Resources.Load is logged and swallowed, and if no asset
	/// comes back, a default instance is created in memory. The result is cached, so later calls do
	/// not look for a missing asset again.
	/// </summary>
	public static Tap2Settings Instance{
		get {
			if (instance == null){
				try  {
					// The as cast gives null instead of throwing when the loaded object is not a
					// Tap2Settings, and that null then leads to CreateInstance.
					instance = Resources.Load(tap2SettingsAssetName) as Tap2Settings;
				}
				catch (System.IO.IOException e){
					Debug.Log("Tap2Settings IOException" + e.Message);
				}
				catch (Exception e) {
					Debug.Log("Tap2Settings Exception" + e.Message);
				}

				if (instance == null){
					instance = CreateInstance<Tap2Settings>();
				}
			}
			return instance;
		}
	}

	/// <summary>
	/// Tap2._log prints a message when its level is at most the chosen mode. DEBUG_LOG_MODE_ERRORS
	/// (1) lets levels 0 and 1 through, while DEBUG_LOG_MODE_ALL (10) passes all four.
	/// </summary>
	public enum DebugLogMode { 
		DEBUG_LOG_MODE_NONE = 0,
		DEBUG_LOG_MODE_ERRORS = 1,
		DEBUG_LOG_MODE_WARNING = 2,
		DEBUG_LOG_MODE_ALL = 10
	};

    [SerializeField] string app_prefix = String.Empty;
	public static string appPrefix {
		get { return Instance.app_prefix; }
		set {
			// Comparing first means DirtyEditor runs only on a real change, so setting the same
			// prefix twice does nothing the second time.
			if (Instance.app_prefix != value) {
				Instance.app_prefix = value;
				DirtyEditor();
			}
		} 
	}

    [SerializeField] string app_domain = String.Empty;
	public static string appDomain {
		get { return Instance.app_domain; }
		set {
			if (Instance.app_domain != value) {
				Instance.app_domain = value;
				DirtyEditor();
			}
		} 
	}

    [SerializeField] string app_secretkey = String.Empty;
	public static string appSecretKey {
		get { return Instance.app_secretkey; }
		set {
			if (Instance.app_secretkey != value) {
				Instance.app_secretkey = value;
				DirtyEditor();
			}
		} 
	}
    
    /// <summary>
    /// Defaults to DEBUG_LOG_MODE_ALL. Tap2 also casts it to int and passes it to the native init
    /// call.
    /// </summary>
    [SerializeField] 
    DebugLogMode _debug_log_mode = DebugLogMode.DEBUG_LOG_MODE_ALL;
	public static DebugLogMode debug_log_mode {
		get { return Instance._debug_log_mode; }
		set {
			if (Instance._debug_log_mode != value) {
				Instance._debug_log_mode = value;
			}
		} 
	}

	/// <summary>
	/// When true, Tap2.Awake and the Tap2 singleton getter both start initialisation. Tap2._init
	/// still runs its body once, because it proceeds only from State.NotInited.
	/// </summary>
	[SerializeField] 
	bool _autoConnect = true;
	public static bool autoConnect {
		get { return Instance._autoConnect; }
		set {
			if (Instance._autoConnect != value) {
				Instance._autoConnect = value;
				DirtyEditor();
			}
		} 
	}

	[SerializeField]
	bool _useTapjoy = false;
	public static bool useTapjoy {
		get { return Instance._useTapjoy; }
		set {
			if (Instance._useTapjoy != value) {
				Instance._useTapjoy = value;
				DirtyEditor();
			}
		} 
	}

    [SerializeField] string _tapjoySDK_Key = String.Empty;
	public static string tapjoySDK_Key {
		get { return Instance._tapjoySDK_Key; }
		set {
			if (Instance._tapjoySDK_Key != value) {
				Instance._tapjoySDK_Key = value;
				DirtyEditor();
			}
		} 
	}

	[SerializeField] string _tapjoyPlacementName = "Offerwall";
	public static string tapjoyPlacementName {
		get { return Instance._tapjoyPlacementName; }
		set {
			if (Instance._tapjoyPlacementName != value) {
				Instance._tapjoyPlacementName = value;
				DirtyEditor();
			}
		} 
	}

    [SerializeField]
	bool _useFyber = false;
	public static bool useFyber {
		get { return Instance._useFyber; }
		set {
			if (Instance._useFyber != value) {
				Instance._useFyber = value;
				DirtyEditor();
			}
		} 
	}

    [SerializeField] string _fyberAppId = String.Empty;
	public static string fyberAppId {
		get { return Instance._fyberAppId; }
		set {
			if (Instance._fyberAppId != value) {
				Instance._fyberAppId = value;
				DirtyEditor();
			}
		} 
	}

    [SerializeField] string _fyberToken = String.Empty;
	public static string fyberToken {
		get { return Instance._fyberToken; }
		set {
			if (Instance._fyberToken != value) {
				Instance._fyberToken = value;
				DirtyEditor();
			}
		} 
	}

	/// <summary>
	/// On Android, native init receives usePolice and then the title, message, link, link button,
	/// agree and cancel texts in that order, so the order of those arguments matters.
	/// </summary>
	[SerializeField] bool _usePolice = false;
	public static bool usePolice {
		get { return Instance._usePolice; }
		set {
			if (Instance._usePolice != value) {
				Instance._usePolice = value;
				DirtyEditor();
			}
		} 
	}
 
	[SerializeField] string _policeTitle = String.Empty;
	public static string policeTitle {
		get { return Instance._policeTitle; }
		set {
			if (Instance._policeTitle != value) {
				Instance._policeTitle = value;
				DirtyEditor();
			}
		} 
	}
 

	[SerializeField] string _policeMessage = String.Empty;
	public static string policeMessage {
		get { return Instance._policeMessage; }
		set {
			if (Instance._policeMessage != value) {
				Instance._policeMessage = value;
				DirtyEditor();
			}
		} 
	}

	[SerializeField] string _policeAgreeButtonText = String.Empty;
	public static string policeAgreeButtonText {
		get { return Instance._policeAgreeButtonText; }
		set {
			if (Instance._policeAgreeButtonText != value) {
				Instance._policeAgreeButtonText = value;
				DirtyEditor();
			}
		} 
	}

	[SerializeField] string _policeCancelButtonText = String.Empty;
	public static string policeCancelButtonText {
		get { return Instance._policeCancelButtonText; }
		set {
			if (Instance._policeCancelButtonText != value) {
				Instance._policeCancelButtonText = value;
				DirtyEditor();
			}
		} 
	}

	[SerializeField] string _policeLinkButtonText = String.Empty;
	public static string policeLinkButtonText {
		get { return Instance._policeLinkButtonText; }
		set {
			if (Instance._policeLinkButtonText != value) {
				Instance._policeLinkButtonText = value;
				DirtyEditor();
			}
		} 
	}

	[SerializeField] string _policeLink = String.Empty;
	public static string policeLink {
		get { return Instance._policeLink; }
		set {
			if (Instance._policeLink != value) {
				Instance._policeLink = value;
				DirtyEditor();
			}
		} 
	}

	public static void DirtyEditor() {
	}

}
