/*
 * Fills a `UILabel` with the text for `UI_Code` from the `UIPackManager` of the pack matching the
 * current game mode and language. This runs in the first `Update`, and `GameData` re-runs it
 * whenever the language changes.
 */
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


		GameData gameData = GameObject.FindObjectOfType<GameData>();
		// Concatenated enum names, for example "InfiltradoSpanish", the same form `PackConfig`
		// builds as its id.
		string key = gameData.gamemode.ToString() + gameData.language.ToString();
		PacksContainer packs = GameObject.FindObjectOfType<PacksContainer>();
		UIPackManager pack = packs.getPack (key).GetComponent<UIPackManager> ();
		if (pack != null) {
			this.label.text = pack.getValue (this.UI_Code);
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
