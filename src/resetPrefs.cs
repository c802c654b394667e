using UnityEngine;

public class resetPrefs : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // These keys are overwritten every time this object starts. Save writes them out at once.
        PlayerPrefs.SetInt("LAST_PLAY_N", -1);
        PlayerPrefs.SetString("LAST_PLAY_DATA", string.Empty);
        PlayerPrefs.Save();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
