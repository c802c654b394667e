using UnityEngine;

public class PlayButtonScript : MonoBehaviour {
	
	public int nextSceneId; 
	public UILabel label;

	public void OnClick(){
		GameObject mod = GameObject.FindGameObjectWithTag ("GameData");
		GameObject cont1 = GameObject.FindGameObjectWithTag ("Manager");
		GameObject cont2 = GameObject.FindGameObjectWithTag ("Data");
		GameSceneManager mod3 = cont1.GetComponent<GameSceneManager> ();
		DataContainer cont3 = cont2.GetComponent<DataContainer> ();

		System.Collections.Generic.List<int> temp = new System.Collections.Generic.List<int>(); 

		foreach (Card c in mod3.cards) {
			if(c.isSelected){
				temp.Add(Card.getCode (c.type));
			}
		}

		cont3.cards = temp.ToArray ();

		DontDestroyOnLoad (cont2);

		Card[] _cards = GameObject.FindGameObjectWithTag ("CardPanel").GetComponentsInChildren<Card>();

		PlayerPrefsManager.saveLastGame(GameObject.FindObjectOfType<GameData>().playersNumber, _cards);

		UnityEngine.SceneManagement.SceneManager.LoadScene(nextSceneId);
	}

	// Use this for initialization
	void Start () {
		GameData data = GameObject.FindGameObjectWithTag ("GameData").GetComponent<GameData> ();

		string text = "Tiempo:"; // Default
		GameData _data = GameObject.FindObjectOfType<GameData>() as GameData;
		string key = _data.gamemode.ToString() + _data.language.ToString();
		PacksContainer _packs = GameObject.FindObjectOfType<PacksContainer> () as PacksContainer;
		UIPackManager pack = _packs.getPack (key).GetComponent<UIPackManager> ();
		if (pack != null) {
			text = pack.getValue ("s_6");
		}
		Debug.Log (drawTime (data.gameTime));
		this.label.text = text + " " + this.drawTime (data.gameTime);
	}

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

	int resto(int a, int b) {
		int c = a / b;
		return a - (b * c);
	}
}
