/*
 * `open` hides the scroll view, moves the window to the origin and shows the manual of the pack
 * matching the game mode and language; `close` moves it to x = 908 and shows the scroll view
 * again.
 */
using UnityEngine;

public class manualWindowScript : MonoBehaviour {

	public GameObject g_scrollView;
	public UILabel _lManual;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void open() {
		g_scrollView.SetActive (false);
		this.transform.position = Vector3.zero;
		GameData _settings = GameObject.FindObjectOfType<GameData>();
		string key = _settings.gamemode.ToString() + _settings.language.ToString();
		// `PacksContainer` is read from the `GameData` object, so both components must be on the
		// same GameObject.
		PacksContainer _packs = _settings.GetComponent<PacksContainer> ();
		ManualPackManager _manualPack = _packs.getPack (key).GetComponent<ManualPackManager> ();
		this._lManual.text = _manualPack.manual;
	}

	public void close() {
		this.transform.position = new Vector3(908, 0, 0);
		this.g_scrollView.SetActive (true);
	}
}
