using UnityEngine;

/// <summary>
/// The character chosen in the menu; only an unlocked one becomes GameRule's current player.
/// </summary>
public class QUABERENPlayerSelection : MonoBehaviour {

	public int currentPlayer;

	void Start()
	{
		SetPlayer(GameRule.getCurrentPlayer());
	}

	public void SetPlayer(int index)
	{
		currentPlayer = index;

		if (GameRule.isLockedPrincess(index)) {
			Debug.Log("Player " + index + " selected, locked");
		} else {
			GameRule.setCurrentPlayer(index);
			Debug.Log("Player " + index + " selected, current");
		}
	}

}
