using UnityEngine;
using System;
using UnityEngine.UI;



public class Tap2: MonoBehaviour {
	#if UNITY_ANDROID
		public delegate void StopLoading();
		public static event StopLoading OnStopLoading;
		public static void Do_OnStopLoading() {
			instance._OnStopLoading();
		}
		void _OnStopLoading() {
			if (OnStopLoading != null) {
				OnStopLoading();
			}
		}
	#endif

	#region State
	public enum State {
		NotInited = 0,
		DoAuth = 1,
		AuthOk = 2,
		AuthFail = 3		
	}

	private static State _state;
	public static State state {
		get {
			return _state;
		}
		set {
			_state = value;
		}
	}
	#endregion

	#region CurrencyChanged
	public delegate void CurrencyChanged(int value);
	public static event CurrencyChanged OnCurrencyChanged;
	#endregion 
	//CurrencyChanged

	#region debug_log
    public static int DEBUG_LOG_MODE_NONE = 0;
	public static int DEBUG_LOG_MODE_ERRORS = 1;
	public static int DEBUG_LOG_MODE_WARNING = 2;
	public static int DEBUG_LOG_MODE_ALL = 10;
	private static string LOG_TAG = "tap2.sdk";
	#endregion 
	//debug_log

    public Text _logText;

    void Awake(){
		_salt = UnityEngine.Random.Range(1, 10000).ToString(); 
		DontDestroyOnLoad(transform.gameObject);
        if (Tap2Settings.autoConnect) {
            init();
        }
    }

	#region singleton
	private static Tap2 _instance;
	private static Tap2 instance {
		get {
        	if (_instance == null){
				_instance = FindObjectOfType<Tap2>();
				if (_instance == null){
					GameObject go = new GameObject();
					go.name = "Tap2";
					_instance = go.AddComponent<Tap2>();
					if (Tap2Settings.autoConnect) {
						_instance._init();
					}
				}
			}
			return _instance;
		}
	}
	#endregion
	//singleton

	//for check if app compile with Tap2 SDK and SDK compile
	public static void hello() {
        instance._hello();
    }
	private void _hello() {
	
		#if UNITY_ANDROID
        if (tap2library != null) {
			tap2library.CallStatic("hello");
			_log(DEBUG_LOG_MODE_ALL, "tap2library.CallStatic(\"hello\"); OK");
		} else {
		#endif
		_log(DEBUG_LOG_MODE_ALL, "Hello! I'm Tap2 SDK version "+Tap2Settings.SDK_VERSION+"("+_salt+")\n");
		#if UNITY_ANDROID
		}
		#endif

    }


    //initialize Tap2 SDK and create unique user
    public static void init () {
		instance._init();
	}
 	
	private string _salt = String.Empty;
    private string _uid = String.Empty;
    private string _sync = String.Empty;

    #if UNITY_ANDROID
	private AndroidJavaClass tap2library;
    private AndroidJavaClass unityAndroidClass;
    private AndroidJavaObject currentActivity;
    #endif

	

	public void _init () {
		if (Tap2.state == State.NotInited) {			
			state = State.DoAuth;
            _notDelivered = PlayerPrefsX.GetInt(PREF_NOT_DELIVERED_CRYSTAL_COUNT);
			#if UNITY_ANDROID
				try {
					tap2library = new AndroidJavaClass ("com.tap2.tap2library.Tap2");
					unityAndroidClass = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
					currentActivity = unityAndroidClass.GetStatic<AndroidJavaObject>("currentActivity");
					AndroidJavaClass jc = new AndroidJavaClass("android.opengl.GLES10");
					string mMaliotype="n/a";
					if (jc != null) {
						mMaliotype = jc.CallStatic<string>("glGetString",7937);
					}
					tap2library.CallStatic("init", new object[] {currentActivity, Tap2Settings.appPrefix, Tap2Settings.appDomain, Tap2Settings.appSecretKey, mMaliotype, (int)Tap2Settings.debug_log_mode, Tap2Settings.usePolice  
					,Tap2Settings.policeTitle, Tap2Settings.policeMessage, Tap2Settings.policeLink, Tap2Settings.policeLinkButtonText, Tap2Settings.policeAgreeButtonText, Tap2Settings.policeCancelButtonText}
					);
				} catch (System.Exception e) {
					state = State.NotInited;
					_log(DEBUG_LOG_MODE_ERRORS, "Error: "+e.ToString());
				}
			#endif
		}
	}

	public static void log(int debugMode, string message) {
		instance._log(debugMode, message);
	}

	private void _log(int debugMode, string message) {
		if (debugMode <= (int)Tap2Settings.debug_log_mode) {
			Debug.Log (LOG_TAG + "\n" + message);

			if (_logText != null) {
				_logText.text = _logText.text + message + "\n";
			}
		}

	}

	/////==========callback from native SDK
    public void Tap2OnUIDReady(string uid) {
		_log(DEBUG_LOG_MODE_ALL, "Tap2OnUIDReady "+uid);

        if (uid.Contains("_")) {
			string [] data = uid.Split ('_');
            if (data.Length > 1) {
                _sync = data[0];
                uid = data[1];
			}
		}		
		_log(DEBUG_LOG_MODE_ALL, "Tap2OnUIDReady sync="+_sync);

		if (uid.Equals (String.Empty) || uid.Equals ("00000000000000000000000000000000")) {
			state = State.AuthFail;
			_log(DEBUG_LOG_MODE_ALL, "Tap2OnUIDReady but AuthFail");
		} else {
			state = State.AuthOk;
			_uid = uid;
		}				
	}

	public void Tap2OnSyncChanged(string sync) {
		if (!sync.Equals(_sync)) {
			_sync = sync;	
			initPartners();
		}
	}


	public void Tap2OnCurrencyChanged(string change) {
		_log(DEBUG_LOG_MODE_ALL, "Tap2OnCurrencyChanged "+change);

		if (change.Contains("_")) {
			string [] data = change.Split ('_');
			if (data.Length > 1) {
				_sync = data[0];
				initPartners();
				change = data[1];
			}
		}	

		int new_value = int.Parse (change);

		if (new_value != 0) {
			_OnCurrencyChanged (new_value);
		}
	}

	public void Tap2OnAddLog(string message) {
		_log(DEBUG_LOG_MODE_ALL, "Tap2tap2log: "+message);
	}

	private int _notDelivered = 0;
	private string PREF_NOT_DELIVERED_CRYSTAL_COUNT = "PREF_NOT_DELIVERED_CRYSTAL_COUNT";

	void _OnCurrencyChanged(int value) {
		if (OnCurrencyChanged != null) {
            if (_notDelivered > 0) {
				value += _notDelivered;
				_notDelivered = 0;
				PlayerPrefsX.SetInt(PREF_NOT_DELIVERED_CRYSTAL_COUNT, _notDelivered);
			}
			OnCurrencyChanged(value);
		} else {
			_notDelivered = PlayerPrefsX.GetInt(PREF_NOT_DELIVERED_CRYSTAL_COUNT);
			_notDelivered += value;
			PlayerPrefsX.SetInt(PREF_NOT_DELIVERED_CRYSTAL_COUNT, _notDelivered);
		}
	}

	 ///// initialize environment or offers service/////sdk2.0

	private IPartnerHelper [] partners;
	private int partner_count = 2;
	private int active_partner_index = -1;

	public void initPartners() {
		if (_uid.Equals(String.Empty)) {
			return;
		}
		
		if (partners == null) {
			partners = new IPartnerHelper [partner_count];
		}
		int curr = -1;
		_log(DEBUG_LOG_MODE_ALL, "initPartners. _sync = "+_sync);
		string [] data = _sync.Split (';');
		if (data.Length == 2) {
			active_partner_index = int.Parse(data[1])-1;
			if (active_partner_index > partner_count-1 || active_partner_index <0) {
				active_partner_index = -1;
			}
			_log(DEBUG_LOG_MODE_ALL, "initPartners. active_partner_index = "+active_partner_index);
			string [] partners_chain = data[0].Split(',');
			foreach(string part_name in partners_chain) {		
				switch (part_name) {
					case "1": 	{
									// tapjoy
									curr = 0;

									if (partners[curr] == null) {
										partners[curr] = gameObject.GetComponent<TapjoyHelper>();
										if (partners[curr] == null) {
											partners[curr] = gameObject.AddComponent<TapjoyHelper>();
										}
									} 

									if (partners != null && partners[curr] != null && partners[curr].inited == false) {
										partners[curr].initPartner(_uid);
									}
									_log(DEBUG_LOG_MODE_ALL, "initPartners. TAP2_TAPJOY enabled");

									break;
								}
					case "2": 	{
									break;
								}
				}
			}
		}		
	}


	////offerwall unification service

		
	public static bool showOfferwall() {
		return instance._showOfferwall();
	}

	//show offerwall service by manual requests
	public bool _showOfferwall () {
		_log(DEBUG_LOG_MODE_ALL, "showOfferwall. State= "+state.ToString());

		bool app_found = false;

		int curr = -1;
		if (active_partner_index == 0) { curr = 0;	}

		if (curr > -1 && partners != null &&  partners[curr]!=null && partners[curr].inited == true) {
			partners[curr].createAndRequestContext(true);
			app_found = true;
		} 


		return app_found;
	}
}
