/*
 * Keeps one player currency balance that persists through PlayerPrefsX, on a single object that
 * survives scene loads. Currency events from Tap2 are added to the balance. Each change raises the
 * static OnCurrencyChanged event with the change amount. Start loads the saved balance, falling
 * back to INITIAL_CURRENCY. RemoveCurrency refuses to spend more than the balance and can then
 * open the offerwall.
 */
using UnityEngine;



public class Monetize : MonoBehaviour
{
	[SerializeField]
	public int INITIAL_CURRENCY = 100;
	private const string CURRENCY = "CURRENCY";

	public delegate void CurrencyChanged(int value);
	public static event CurrencyChanged OnCurrencyChanged;
	
	private static Monetize _instance = null;
	public static Monetize Instance
	{
		get
		{
			if(_instance == null)
				_instance = FindObjectOfType<Monetize>();

			return _instance;
		}
	}
	
	public static bool showOfferwall()
	{
		return Tap2.showOfferwall();
	}

	
	void OnEnable()
	{
		Tap2.OnCurrencyChanged += this.tap2OnCurrencyChanged;
	}
	void OnDisable()
	{
		Tap2.OnCurrencyChanged -= this.tap2OnCurrencyChanged;
	}
	
	private void tap2OnCurrencyChanged(int value)
	{
		this.AddCurrency(value);
	}

	public int Currency{ get; private set; }

	private void _OnCurrencyChanged(int value)
	{
		if(OnCurrencyChanged != null)
			OnCurrencyChanged(value);
	}


	void Awake () 
	{
		// Instance returns the first Monetize found, so any other copy destroys its own object.
		if (Instance != this)
			DestroyImmediate (gameObject);
		else
			DontDestroyOnLoad (gameObject);
	}
	

	void Start () 
	{
		Reset ();
	}

	public void Reset()
	{
		this.Currency = PlayerPrefsX.GetInt (CURRENCY, INITIAL_CURRENCY);
		// Raised with zero so listeners redraw from the loaded balance.
		this._OnCurrencyChanged (0);
	}
	
	public void AddCurrency(int amount)
	{
		if(amount != 0)
		{
			this.Currency += amount;
			PlayerPrefsX.SetInt (CURRENCY, this.Currency);
		}
		// Raised even when the amount is zero, so listeners still refresh.
		this._OnCurrencyChanged (amount);
	}
	public bool RemoveCurrency(int amount)
	{
		bool ret = false;
		// For example, with a balance of 30 and an amount of 50, the balance stays 30, the call
		// returns false and the offerwall may open.
		if(this.Currency >= amount)
		{
			this.Currency -= amount;
			PlayerPrefsX.SetInt (CURRENCY, this.Currency);

			this._OnCurrencyChanged (-amount);
			ret = true;
		}else if(MonetizeSettings.showOffersWhenDoNotHaveCurrency) {
			Monetize.showOfferwall();
		}
		return ret;
	}

}
