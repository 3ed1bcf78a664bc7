// Stand-in for the Tapjoy offerwall service, written from TapjoyHelper's calls alone. Nobody looks
// at the wall here: showing it writes the placement's name to the console and dismisses it.
using System;

namespace TapjoyUnity {

	public static class Tapjoy {
		public static event Action OnConnectSuccess;
		public static event Action OnConnectFailure;
		public static event Action OnSetUserIDSuccess;
		public static event Action<string> OnSetUserIDFailure;

		public static bool IsConnected { get; set; }

		// An empty SDK key cannot connect.
		public static void Connect(string sdkKey) {
			IsConnected = !string.IsNullOrEmpty(sdkKey);
			Action handler = IsConnected ? OnConnectSuccess : OnConnectFailure;
			if (handler != null)
				handler();
		}

		public static void SetUserID(string userID) {
			if (OnSetUserIDSuccess != null)
				OnSetUserIDSuccess();
		}
	}

	public class TJPlacement {
		public static event Action<TJPlacement> OnRequestSuccess;
		public static event Action<TJPlacement, string> OnRequestFailure;
		public static event Action<TJPlacement> OnContentReady;
		public static event Action<TJPlacement> OnContentShow;
		public static event Action<TJPlacement> OnContentDismiss;

		readonly string name;
		bool contentReady;

		TJPlacement(string name) {
			this.name = name;
		}

		public static TJPlacement CreatePlacement(string placementName) {
			return new TJPlacement(placementName);
		}

		public bool IsContentReady() {
			return contentReady;
		}

		// A placement without a name has no content to fetch.
		public void RequestContent() {
			if (string.IsNullOrEmpty(name)) {
				if (OnRequestFailure != null)
					OnRequestFailure(this, "no placement name");
				return;
			}
			if (OnRequestSuccess != null)
				OnRequestSuccess(this);
			contentReady = true;
			if (OnContentReady != null)
				OnContentReady(this);
		}

		public void ShowContent() {
			Console.WriteLine("Tapjoy offerwall shown: " + name);
			contentReady = false;
			if (OnContentShow != null)
				OnContentShow(this);
			if (OnContentDismiss != null)
				OnContentDismiss(this);
		}
	}
}
