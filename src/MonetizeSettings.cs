/*
 * Settings asset loaded lazily from Resources by name. If loading returns nothing or throws, a new
 * in-memory instance with default field values is used, so Instance is never null. The static flag
 * reads and writes the serialized field on that shared instance, and Monetize checks it when a
 * spend fails for lack of funds.
 */
using UnityEngine;

public class MonetizeSettings : ScriptableObject
{

	#region Static Properties
	
	const string settingsAssetName = "MonetizeSettings";
	const string settingsPath = "Extensions/Monetize/Resources";
	const string settingsAssetExtension = ".asset";
	
	private static MonetizeSettings instance;
	
	public static MonetizeSettings Instance
	{
		get
		{
			if (instance==null)
			{
				// Load
				try
				{
					instance = Resources.Load(settingsAssetName) as MonetizeSettings;

				}catch(System.IO.IOException e)
				{
					Debug.Log("MonetizeSettings IOException" + e.Message);
				}
				catch(System.Exception e)
				{
					Debug.Log("MonetizeSettings Exception" + e.Message);
				}
				// CreateInstance if we didn't find the asset
				if (instance==null) {
					instance = ScriptableObject.CreateInstance<MonetizeSettings>();
				}
			}
			return instance;
		}
	}


	public static bool showOffersWhenDoNotHaveCurrency {
		get {
			return Instance._showOffersWhenDoNotHaveCurrency;
		}
		set {
			if (Instance._showOffersWhenDoNotHaveCurrency!=value)
			{
				Instance._showOffersWhenDoNotHaveCurrency = value;
			}
		}
	}
	#endregion

	public const string API_VERSION = "1";
	public const string SDK_VERSION = "1.0.11_u";

	/// <summary>
	/// Defaults to true, so a failed spend opens the offerwall unless the asset turns this off.
	/// </summary>
	[SerializeField]
	bool _showOffersWhenDoNotHaveCurrency = true;
}
