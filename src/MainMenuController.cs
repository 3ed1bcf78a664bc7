/*
 * Drives the main menu: it shows the stored elexir count, quits on Escape, plays click sounds and
 * turns button presses into purchases. Buying an elexir or unlocking the selected princess spends
 * currency through Monetize.Instance.RemoveCurrency. GameRule state only changes when that call
 * returns true. The unlock path reads the current index from the QUABERENPlayerSelection found in
 * Start, and passes the same index back to SetPlayer after saving the unlock.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class MainMenuController : MonoBehaviour {

	public RectTransform Panel;

	bool animated = false;
	bool panelOpened = false;

	public Animator animator;
	
	public AudioSource audioSource;
	public AudioClip soundBuyElexir;
	public AudioClip soundButtonClick;
	public AudioClip soundUnlock;

	public Text ElexirCount;

	QUABERENPlayerSelection playerSelection;

	void Start()
	{
		updateElexirCount ();
        playerSelection = FindObjectOfType<QUABERENPlayerSelection>();
	}

	void updateElexirCount()
	{
		ElexirCount.text = GameRule.getElexirCount ().ToString ();
	}

	void Update(){
		if(Input.GetKeyDown(KeyCode.Escape))
			Application.Quit();
	}

	IEnumerator AnimatePanel () {
		// Delta is (1,0) while closed and (-1,0) while open. Each second sizeDelta is set to it,
		// and the loop ends once the width reaches 320 when opening or 0 when closing, flipping
		// panelOpened.
		Vector2 delta = new Vector2((panelOpened?-1:1),0);
		
		while(animated){
			Panel.sizeDelta = delta;
			yield return new WaitForSeconds(1);
			
			if(!panelOpened && Panel.rect.width>=320){
				panelOpened = !panelOpened;
				animated = false;
			}else if(panelOpened && Panel.rect.width<=0){
				panelOpened = !panelOpened;
				animated = false;
			}
		}
	}

	public void OnButtonSwitchPanelClick(){
		playButtonClick ();

		// Switching goes through the animator trigger, not through AnimatePanel.
		animator.SetTrigger ("switchPanel");
	}

	public void OnButtonGetFreeClick()
	{
		playButtonClick ();

		Tap2.log(Tap2.DEBUG_LOG_MODE_ALL,"OnButtonClick");

        if ( Monetize.Instance != null)
          Tap2.log(Tap2.DEBUG_LOG_MODE_ALL,"Monetize.Instance.Currency= " + Monetize.Instance.Currency.ToString());

		Monetize.showOfferwall ();
	}

	public void OnButtonBuyElexirClick()
	{
		playButtonClick ();

		// The count rises by one only when RemoveCurrency returns true for ElexirCost; the label
		// is then refreshed from the saved value.
		if (Monetize.Instance.RemoveCurrency(GameRule.ElexirCost))
		{
			if(soundBuyElexir)
				audioSource.PlayOneShot(soundBuyElexir);

			GameRule.setElexirCount(GameRule.getElexirCount()+1);
			updateElexirCount();
		}
	}

	private void playButtonClick()
	{
		if(soundButtonClick)
			audioSource.PlayOneShot(soundButtonClick);
	}

	public void OnButtonUnlockClick()
    {
        playButtonClick();

        // Relies on Start having found a QUABERENPlayerSelection; without one this line throws.
        int currentPlayer = playerSelection.currentPlayer;
        int cost = GameRule.getPrincessUnlockCost(currentPlayer);

        // The cost comes from the GameRule table, so index 1 asks for 100 with ElexirCost at 50,
        // and index 0 or 4 asks for 0.
        if (Monetize.Instance.RemoveCurrency(cost))
		{
			if(soundUnlock)
				audioSource.PlayOneShot(soundUnlock);

            GameRule.unlockPrincess(currentPlayer);
            playerSelection.SetPlayer(currentPlayer);
		}
	}
}
