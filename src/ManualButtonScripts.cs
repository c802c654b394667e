/*
 * On click, builds a pack key from the gamemode name followed by the language name, fetches that
 * pack's ManualPackManager, and opens its manual string as a URL.
 */
using UnityEngine;

public class ManualButtonScripts : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    public void OnClick()
    {
        GameData gameData = FindObjectOfType<GameData>();
        string packID = gameData.gamemode.ToString() + gameData.language.ToString();
        ManualPackManager manualPack = gameData.GetComponent<PacksContainer>().getPack(packID).GetComponent<ManualPackManager>();

        Application.OpenURL(manualPack.manual);
    }
}
