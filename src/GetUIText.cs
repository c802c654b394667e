using UnityEngine;

public class GetUIText : MonoBehaviour {
	public string UI_Code;
	public UILabel label;
	UIPackManager _manager;

	bool isConfigured = false;

	// Use this for initialization
	void Start () {
	}

	public void Configurate() {
		if (this.label == null) {
			this.label = GetComponent<UILabel> ();
			if (this.label == null) {
				Debug.LogError ("There is no UILabel assigned!");
				return;
			}
		}


		GameData g = GameObject.FindObjectOfType<GameData>() as GameData;
		string key = g.gamemode.ToString() + g.language.ToString();
		PacksContainer c = GameObject.FindObjectOfType<PacksContainer>() as PacksContainer;
		GameObject f = c.getPack (key);
		UIPackManager m = f.GetComponent<UIPackManager> ();
		if (m != null) {
			this.label.text = m.getValue (this.UI_Code);
		} else {
			Debug.LogError ("Manager null!");
		}
	}

	// Update is called once per frame
	void Update () {
		if (!this.isConfigured) {
			this.Configurate ();
			this.isConfigured = true;
		}
	}
}
