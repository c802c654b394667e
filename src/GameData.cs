/*
 * Keeps game mode, language, player count and timers in an object that survives scene loads,
 * backed by `PlayerPrefs`. `Start` loads each stored value, and if any key is missing it uses a
 * default and writes all values back. The setters and UI event handlers update a field and then
 * call `saveData`. `OnReturningHomeEvent` destroys the object.
 */
using UnityEngine;
public class GameData : MonoBehaviour {
	public PackConfig.Modes gamemode = PackConfig.Modes.Infiltrado;
	public PackConfig.Languages language;
	/// <summary>
	/// The index of each display name is used as the enum value by `setGamemodeByName` and
	/// `setLanguageByName`.
	/// </summary>
	public string[] gamemodes, languages;

	public UISpinner gamemodeSpinner, languageSpinner;

	/// <summary>
	/// These initializers are replaced in `Start` by stored values or by the defaults in
	/// `loadSavedData`, where the player default is 3.
	/// </summary>
	public int playersNumber = 2;
	public int roleTime = 5;
	public int gameTime = 300;
	public string pack_ID = string.Empty;

	const string KEY_GAMEMODE = "gamemode";
	const string KEY_LANGUAGE = "language";
	const string KEY_PLAYERS_NUMBER = "players";
	/// <summary>
	/// "roleTime" and "gameTime" are the same keys that `PlayerPrefsManager` reads and writes, so
	/// both classes share these values.
	/// </summary>
	const string KEY_ROLE_TIME = "roleTime";
	const string KEY_GAME_TIME = "gameTime";

	/// <summary>
	/// Stored integers are cast to the enums without a range check.
	/// </summary>
	void loadSavedData() {
		bool needSave = false;
		if (PlayerPrefs.HasKey (KEY_GAMEMODE)) {
			this.gamemode = (PackConfig.Modes)PlayerPrefs.GetInt (KEY_GAMEMODE);
		} else {
			this.gamemode = PackConfig.Modes.Infiltrado;
			needSave = true;
		}

		if (PlayerPrefs.HasKey (KEY_LANGUAGE)) {
			this.language = (PackConfig.Languages)PlayerPrefs.GetInt (KEY_LANGUAGE);
		} else {
			this.language = PackConfig.Languages.English;
			needSave = true;
		}

		if (PlayerPrefs.HasKey (KEY_PLAYERS_NUMBER)) {
			this.playersNumber = PlayerPrefs.GetInt (KEY_PLAYERS_NUMBER);
		} else {
			this.playersNumber = 3;
			needSave = true;
		}

		if (PlayerPrefs.HasKey (KEY_ROLE_TIME)) {
			this.roleTime = PlayerPrefs.GetInt (KEY_ROLE_TIME);
		} else {
			this.roleTime = 5;
			needSave = true;
		}

		if (PlayerPrefs.HasKey (KEY_GAME_TIME)) {
			this.gameTime = PlayerPrefs.GetInt (KEY_GAME_TIME);
		} else {
			this.gameTime = 300;
			needSave = true;
		}

		if (needSave)
			this.saveData ();
	}

	void saveData() {
		PlayerPrefs.SetInt (KEY_GAMEMODE, (int)this.gamemode);
		PlayerPrefs.SetInt (KEY_LANGUAGE, (int)this.language);
		PlayerPrefs.SetInt (KEY_PLAYERS_NUMBER, this.playersNumber);
		PlayerPrefs.SetInt (KEY_ROLE_TIME, this.roleTime);
		PlayerPrefs.SetInt (KEY_GAME_TIME, this.gameTime);
		PlayerPrefs.Save ();
	}

	void Start() {
		DontDestroyOnLoad (this.gameObject);

		loadSavedData ();
	}

	/// <summary>
	/// A name not in `languages` leaves `id` at -1, which matches no enum value, so the language
	/// stays unchanged but is still saved.
	/// </summary>
	public void setLanguageByName(string name) {
		int id = -1;

		if (languages != null) {
			for(int i = 0; i < languages.Length; i++) {
				if(languages[i].Equals(name)) {
					id = i;
					break;
				}
			}
		}
		
		this.setLanguageByID (id);
		this.saveData ();
	}

	/// <summary>
	/// Scans all enum values for one whose integer equals `id`; an `id` outside the enum leaves the
	/// language as it is.
	/// </summary>
	public void setLanguageByID(int id) {
		// loading all options
		System.Array options = System.Enum.GetValues(typeof(PackConfig.Languages));
		foreach (PackConfig.Languages option in options) {
			if(id == (int)option) {
				this.language = option;
				break;
			}
		}
	}

	public void setGamemodeByName(string name) {
		int id = -1;
		
		if (gamemodes != null) {
			for(int i = 0; i < gamemodes.Length; i++) {
				if(gamemodes[i].Equals(name)) {
					id = i;
					break;
				}
			}
		}
		
		this.setGamemodeByID (id);
		this.saveData ();
	}

	public void setGamemodeByID(int id) {
		// loading all options
		System.Array options = System.Enum.GetValues(typeof(PackConfig.Modes));
		foreach (PackConfig.Modes option in options) {
			if(id == (int)option) {
				this.gamemode = option;
				break;
			}
		}
	}

	public void OnReturningHomeEvent() {
		// Removes the object kept alive by `DontDestroyOnLoad`; `HomeButtonEvents` sends this
		// message to the object tagged "GameData".
		Destroy (this.gameObject);
	}
	public void OnPlayerNumberChangesEvent(int value) {
		this.playersNumber = value;
		this.saveData ();
	}

	/// <summary>
	/// Keeps the count within 1–8: at 8 an increment does nothing, and at 1 a decrement does
	/// nothing.
	/// </summary>
	public void OnPlayerNumberIncrementEvent() {
		if (this.playersNumber < 8) {
			this.OnPlayerNumberChangesEvent (this.playersNumber + 1);
		}
	}

	public void OnPlayerNumberDecrementEvent() {
		if (this.playersNumber > 1) {
			this.OnPlayerNumberChangesEvent (this.playersNumber - 1);
		}
	}

	/// <summary>
	/// `element` has the form "Key|id", for example "LanguageSpinner|2", which selects French.
	/// After a language change every `GetUIText` reconfigures so labels switch language.
	/// `int.Parse` throws on a non-numeric id, and an unknown key only saves.
	/// </summary>
	public void OnClickSpinnerEvent(string element) {
		string[] res = element.Split ('|');
		string key = res [0];
		if (key == "LanguageSpinner") {
			int id = int.Parse(res[1]);
			this.setLanguageByID(id);
			GetUIText[] texts = GameObject.FindObjectsOfType<GetUIText>();
			foreach(GetUIText t in texts) {
				t.Configurate();
			}
		} else if (key == "GamemodeSpinner") {
			int id = int.Parse(res[1]);
			this.setGamemodeByID(id);
		}
		this.saveData ();
	}
}
