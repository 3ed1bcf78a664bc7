/*
 * UI button that shows the current Monetize balance in a Text label, refreshing on start and on
 * every currency change, and opens the offerwall when clicked.
 */
using UnityEngine;
using UnityEngine.UI;

public class OfferwallButtonScript : MonoBehaviour {

	public Text _text;

	void Start()
	{
		this.updateText ();
	}

	void OnEnable()
	{
		Monetize.OnCurrencyChanged += this.OnCurrencyChanged;
	}
	void OnDisable()
	{
		Monetize.OnCurrencyChanged -= this.OnCurrencyChanged;
	}
	
	/// <summary>
	/// The change amount is ignored, and the label is redrawn from the full balance.
	/// </summary>
	private void OnCurrencyChanged(int amount)
	{
		this.updateText ();
	}

	public void OnButtonClick()
	{
		Tap2.log(Tap2.DEBUG_LOG_MODE_ALL, "OnButtonClick");

		if(Monetize.Instance != null)
		{
			Tap2.log(Tap2.DEBUG_LOG_MODE_ALL, "Monetize.Instance.Currency= " + Monetize.Instance.Currency.ToString());
		}

		Monetize.showOfferwall ();
	}

	private void updateText()
	{
		if(_text != null)
		{
			// Without a Monetize in the scene, the label keeps its current text.
			Monetize _monetize = Monetize.Instance;
			if(_monetize != null)
			{
				this._text.text = _monetize.Currency.ToString();
			}
		}
	}

}
