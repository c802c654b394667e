/*
 * At start, copies GameData's gamemode or language, as chosen by fixType, into the sibling
 * UISpinner's currentCenter as an enum index.
 */
using UnityEngine;

[RequireComponent(typeof(UISpinner))]
public class SpinnerSyncWithGameDataFix : MonoBehaviour {

    [SerializeField]
    private SpinnerFixType fixType;

    private enum SpinnerFixType { Gamemode, Language};

	// Use this for initialization
	void Start () {
        UISpinner spinner = GetComponent<UISpinner>();
        GameData gameData = FindObjectOfType<GameData>();
        // The field is set directly, without laying items out. With no GameData present, the
        // spinner keeps its own value.
        if (gameData != null)
        {
            if (fixType == SpinnerFixType.Gamemode)
            {
                spinner.currentCenter = (int)gameData.gamemode;
            }
            else
            {
                spinner.currentCenter = (int)gameData.language;
            }
        }
	}
}
