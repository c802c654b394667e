/*
 * A player-count stepper that starts from `GameData`'s count and sends every change to
 * `GameData`'s `OnPlayerNumberChangesEvent`, which saves it.
 */
using UnityEngine;

public class PlayerNumberManager : MonoBehaviour {
	public GameObject onplayernumberChangesEvent;
	public UILabel playerNumberLabel;
	public int minPlayers=2, maxPlayers=8, playerNumber=2;

	// Use this for initialization
	void Start () {
		GameData game = GameObject.FindObjectOfType<GameData>();
		if (game != null) {
			playerNumber = game.playersNumber;
			onplayernumberChangesEvent = game.gameObject;
		}
		playerNumberLabel.text = playerNumber.ToString();
		// Sends the starting value at once, so `GameData` saves it again on scene start.
		OnPlayerNumberChangesEvent ();
	}

	void OnPlayerNumberChangesEvent() {
		if (this.onplayernumberChangesEvent != null) {

			this.onplayernumberChangesEvent.SendMessage("OnPlayerNumberChangesEvent", this.playerNumber);
		}
	}

	public void OnClickMinus() {
		// Keeps the count within `minPlayers`–`maxPlayers`: at 2 the minus button does nothing,
		// and at 8 the plus button does nothing.
		if (this.playerNumber - 1 >= this.minPlayers) {
			this.playerNumber--;
			this.playerNumberLabel.text = this.playerNumber.ToString();
			OnPlayerNumberChangesEvent();
		}
	}

	public void OnClickPlus() {
		if (this.playerNumber + 1 <= this.maxPlayers) {
			this.playerNumber++;
			this.playerNumberLabel.text = this.playerNumber.ToString();
			OnPlayerNumberChangesEvent();
		}
	}


}
