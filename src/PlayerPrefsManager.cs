/*
 * Static `PlayerPrefs` helpers: the timer loaders return -1 when a key is missing. `saveLastGame`
 * stores the player count and encodes the selected cards as "code%count" joined by "|".
 */
using UnityEngine;

public class PlayerPrefsManager : MonoBehaviour {

	public static void saveGameTimer(int time) {
		PlayerPrefs.SetInt ("gameTime", time);
		PlayerPrefs.Save ();
	}

	public static int loadGameTimer() {
		if (PlayerPrefs.HasKey ("gameTime")) {
			return PlayerPrefs.GetInt("gameTime");
		} else {
			return -1;
		}
	}

	public static void saveRoleTimer(int time) {
		PlayerPrefs.SetInt ("roleTime", time);
		PlayerPrefs.Save ();
	}

	public static int loadRoleTimer() {
		if (PlayerPrefs.HasKey ("roleTime")) {
			return PlayerPrefs.GetInt("roleTime");
		} else {
			return -1;
		}
	}

	/// <summary>
	/// For example, Infiltrado x2 and Fanatico x1 give "11%2|14%1"; with nothing selected an empty
	/// string is stored.
	/// </summary>
	public static void saveLastGame(int _nPlayers, Card[] _cards) {
		PlayerPrefs.SetInt ("LAST_PLAY_N", _nPlayers);
		
		string scards = string.Empty;
		
		Debug.Log ("Cards L: " + _cards.Length.ToString ());
		
		foreach (Card c in _cards) {
			if (c.isSelected) {
				if(scards.Equals(string.Empty)) {
					scards = Card.getCode (c.type).ToString () + "%" + c.cardCount.ToString();
				} else {
					scards = scards + "|" + Card.getCode (c.type).ToString () + "%" + c.cardCount.ToString();
				}
			}
		}
		
		Debug.Log ("Save: " + scards);
		PlayerPrefs.SetString ("LAST_PLAY_DATA", scards);
		
		PlayerPrefs.Save ();
	}
}
