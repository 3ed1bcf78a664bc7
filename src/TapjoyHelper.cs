/*
 * Tapjoy partner helper. OnEnable subscribes to the SDK and placement events, and OnDisable
 * removes the same handlers. initPartner stores the user id and connects. Connect success marks
 * the helper as inited and sets the user id. Success of that call preloads placement content
 * without showing it. createAndRequestContext with needNow shows content that is already ready, or
 * sets waitMonetization so the content-ready handler shows it on arrival. A request failure or a
 * dismissed placement tells Tap2 to stop loading.
 */
using UnityEngine;
using TapjoyUnity;

public class TapjoyHelper : IPartnerHelper {

	/// <summary>
	/// Created once on the first createAndRequestContext and reused after that.
	/// </summary>
	private TJPlacement _TJPlacement;

	void OnEnable()
	{
		Tapjoy.OnSetUserIDFailure += HandleSetUserIDFailure;
		Tapjoy.OnSetUserIDSuccess += HandleSetUserIDSuccess;
		
		Tapjoy.OnConnectSuccess += HandleConnectSuccess;
		Tapjoy.OnConnectFailure += HandleConnectFailure;
		
		TJPlacement.OnRequestSuccess += HandlePlacementRequestSuccess;
		TJPlacement.OnRequestFailure += HandlePlacementRequestFailure;
		TJPlacement.OnContentReady += HandlePlacementContentReady;
		TJPlacement.OnContentShow += HandlePlacementContentShow;
		TJPlacement.OnContentDismiss += HandlePlacementContentDismiss;
	}
	
	void OnDisable()
	{
		Tapjoy.OnSetUserIDFailure -= HandleSetUserIDFailure;
		Tapjoy.OnSetUserIDSuccess -= HandleSetUserIDSuccess;
		
		Tapjoy.OnConnectSuccess -= HandleConnectSuccess;
		Tapjoy.OnConnectFailure -= HandleConnectFailure;
		
		TJPlacement.OnRequestSuccess -= HandlePlacementRequestSuccess;
		TJPlacement.OnRequestFailure -= HandlePlacementRequestFailure;
		TJPlacement.OnContentReady -= HandlePlacementContentReady;
		TJPlacement.OnContentShow -= HandlePlacementContentShow;
		TJPlacement.OnContentDismiss -= HandlePlacementContentDismiss;
	}


	public override void initPartner(string uid)
	{
		// Must be stored before connecting, because HandleConnectSuccess sends this id to Tapjoy.
		_uid = uid;

		if (!Tapjoy.IsConnected)
		{
			Tapjoy.Connect(Tap2Settings.tapjoySDK_Key);
		}
	}
	public override void createAndRequestContext(bool needNow = false)
	{
		if(_TJPlacement == null)
		{
			_TJPlacement = TJPlacement.CreatePlacement(Tap2Settings.tapjoyPlacementName);
		}

		// Content that is already ready is shown only when needNow is set; otherwise it stays
		// loaded for later.
		if (_TJPlacement.IsContentReady())
		{
			// if the content is ready, immedietely show it
			if(needNow)
			{
				_TJPlacement.ShowContent();
			}
		}
		else
		{
			// the content is not ready, so ask Tapjoy to fetch new content for this placement
			// if the placement supports pre-rendering, we want to show the placement as soon as it is ready
			if(needNow)
			{
				// Remembered so that HandlePlacementContentReady shows the content as soon as it
				// arrives.
				waitMonetization = true;
			}

			_TJPlacement.RequestContent();
		}
	}
	
	public void HandleConnectSuccess()
	{
		Tap2.log(Tap2.DEBUG_LOG_MODE_ALL, "Tapjoy Connect Success");
		// Only a connected SDK receives the user id, and the success of that call starts the first
		// content preload.
		if (Tapjoy.IsConnected)
		{
			this.inited = true;

			Tapjoy.SetUserID(_uid);

			Tap2.log(Tap2.DEBUG_LOG_MODE_ALL, "Tapjoy.SetUserID = " + _uid);

			
		}
		else
		{
			this.inited = false;

			Tap2.log(Tap2.DEBUG_LOG_MODE_WARNING, "Tapjoy SDK must be connected before you can request content.");
		}
	}
	
	public void HandleConnectFailure()
	{
		this.inited = false;

		Tap2.log(Tap2.DEBUG_LOG_MODE_ERRORS, "Tapjoy Connect Failure");
	}
	
	public void HandlePlacementRequestSuccess(TJPlacement placement)
	{
		Tap2.log(Tap2.DEBUG_LOG_MODE_ALL, "HandlePlacementRequestSuccess");
		
	}
	
	public void HandlePlacementRequestFailure(TJPlacement placement, string error)
	{
		Tap2.log(Tap2.DEBUG_LOG_MODE_ERRORS, "HandlePlacementRequestFailure: " + error);

		// No content will appear, so Tap2 is told that loading has ended.
		Tap2.Do_OnStopLoading ();
	}
	
	public void HandlePlacementContentReady(TJPlacement placement)
	{
		Tap2.log(Tap2.DEBUG_LOG_MODE_ALL, "HandlePlacementContentReady");

		//need to show placement immediately for prerendered content
		if (waitMonetization)
		{
			// Cleared before showing, so a later ready event from a background preload does not
			// show content again.
			waitMonetization = false;
			placement.ShowContent();
		}
	}
	
	public void HandlePlacementContentShow(TJPlacement placement)
	{
		Tap2.log(Tap2.DEBUG_LOG_MODE_ALL, "HandlePlacementContentShow");

		waitContentShowFinish = true;
	}
	
	public void HandlePlacementContentDismiss(TJPlacement placement)
	{
		Tap2.log(Tap2.DEBUG_LOG_MODE_ALL, "HandlePlacementContentDismiss");

		Tap2.Do_OnStopLoading ();

		if(waitContentShowFinish)
		{
			waitContentShowFinish = false;
		}

	}

	public void HandleSetUserIDSuccess()
	{
		Tap2.log(Tap2.DEBUG_LOG_MODE_ALL, "HandleSetUserIDSucces ");

		// Preloads without showing, so a later needNow request can show the content at once.
		this.createAndRequestContext(false);
	}
	
	public void HandleSetUserIDFailure(string message)
	{
		Tap2.log(Tap2.DEBUG_LOG_MODE_ALL, "HandleSetUserIDFailure: " + message);
	}

	/// <summary>
	/// Set while placement content is on screen and cleared when it is dismissed.
	/// </summary>
	private bool waitContentShowFinish = false;
}
