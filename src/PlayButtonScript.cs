/*
 * A click stores the codes of the selected cards in the `DataContainer` and keeps that object
 * alive, saves the last game, then loads the next scene. `Start` sets the label to the pack's
 * "s_6" text, or "Tiempo:" by default, followed by the game time as "mm : ss".
 */
using UnityEngine;

public class PlayButtonScript : MonoBehaviour {
	
	public int nextSceneId; 
	public UILabel label;

	public void OnClick(){
		GameSceneManager sceneManager = GameObject.FindGameObjectWithTag ("Manager").GetComponent<GameSceneManager> ();
		GameObject dataObject = GameObject.FindGameObjectWithTag ("Data");
		DataContainer dataContainer = dataObject.GetComponent<DataContainer> ();

		System.Collections.Generic.List<int> codes = new System.Collections.Generic.List<int>(); 

		foreach (Card c in sceneManager.cards) {
			if(c.isSelected){
				// Adds one code per selected card regardless of `cardCount`, so an Infiltrado at
				// x2 adds one entry; `saveLastGame` stores the counts.
				codes.Add(Card.getCode (c.type));
			}
		}

		dataContainer.cards = codes.ToArray ();

		DontDestroyOnLoad (dataObject);

		Card[] _cards = GameObject.FindGameObjectWithTag ("CardPanel").GetComponentsInChildren<Card>();

		PlayerPrefsManager.saveLastGame(GameObject.FindObjectOfType<GameData>().playersNumber, _cards);

		UnityEngine.SceneManagement.SceneManager.LoadScene(nextSceneId);
	}

	// Use this for initialization
	void Start () {
		GameData data = GameObject.FindGameObjectWithTag ("GameData").GetComponent<GameData> ();

		string text = "Tiempo:"; // Default
		GameData _data = GameObject.FindObjectOfType<GameData>();
		string key = _data.gamemode.ToString() + _data.language.ToString();
		PacksContainer _packs = GameObject.FindObjectOfType<PacksContainer> ();
		UIPackManager pack = _packs.getPack (key).GetComponent<UIPackManager> ();
		if (pack != null) {
			text = pack.getValue ("s_6");
		}
		Debug.Log (drawTime (data.gameTime));
		this.label.text = text + " " + this.drawTime (data.gameTime);
	}

	/// <summary>
	/// For example, 300 gives 5 min 0 s, shown as "05 : 00", and 125 gives "02 : 05".
	/// </summary>
	string drawTime(int t) {
		int mins = t/60;
		string m;
		string s;
		int seconds = resto (t, 60);

		if (mins < 10) {
			m = "0" + mins.ToString();
		} else {
			m = mins.ToString();
		}

		if (seconds < 10) {
			s = "0" + seconds.ToString();
		} else {
			s = seconds.ToString();
		}

		return m +" : "+ s;
	}

	/// <summary>
	/// Gives the same result as `a % b`.
	/// </summary>
	int resto(int a, int b) {
		int c = a / b;
		return a - (b * c);
	}
}
