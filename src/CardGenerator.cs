/*
 * Fills the scene's card placeholders from the selected pack and then preselects which of them are
 * checked for the current player count. Update drives the order: on the first frame it finds
 * GameData and calls PlaceCards, which hands each pack card to a free placeholder of the same
 * type. Once the last placeholder reports configurationState 2, Update runs SetupCards a single
 * time. SetupCards clears every placeholder, then either restores the last saved selection from
 * PlayerPrefs when the player count matches or applies a fixed preset for that count. The check
 * and uncheck helpers always walk placeholders in array order from the start.
 */
using System.Text;
using UnityEngine;

public class CardGenerator : MonoBehaviour
{
    /// <summary>
    /// _data is found lazily, and its being null is what triggers PlaceCards; every entry in
    /// placeholders must carry a Card component.
    /// </summary>
    private GameData _data;
    private GameObject _pack;
    public GameObject[] placeholders;
    private bool setupDone;

    void Update()
    {
        if (_data == null)
        {
            _data = FindObjectOfType<GameData>();
            PlaceCards();
        }

        // Only the last placeholder's state is tested, so it stands for all of them; setupDone
        // stops SetupCards from running again on later frames.
        if (placeholders[placeholders.Length - 1].GetComponent<Card>().configurationState == 2 && !setupDone)
        {
            SetupCards();
            setupDone = true;
        }
    }

    /// <summary>
    /// Each CardBox goes to the first placeholder, in array order, that has the same type and
    /// configurationState 0. That placeholder is then set to 1, so the next box of the type lands
    /// in the following slot. With two Bruja boxes and three Bruja placeholders the third
    /// placeholder stays at 0, and boxes beyond the available placeholders are dropped.
    /// </summary>
    public void PlaceCards()
    {
        _pack = FindObjectOfType<PacksContainer>().getPack(_data.gamemode, _data.language);
        CardPackManager manager = _pack.GetComponent<CardPackManager>();

        foreach (CardBox box in manager.getAllCards())
        {
            foreach (GameObject gameObject in placeholders)
            {
                Card placeholder = gameObject.GetComponent<Card>();

                if (placeholder.type == box.type)
                {
                    if (placeholder.configurationState == 0)
                    {
                        placeholder._cfgImage = box.image;
                        placeholder._cfgName = box.getName(_data.language);
                        placeholder._cfgType = box.type;
                        placeholder.configurationState = 1;
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Every placeholder, whatever its type, is reset before SetupCards selects any.
    /// </summary>
    public void uncheckAll ()
    {
        foreach (GameObject gameObject in placeholders)
        {
            Card placeholder = gameObject.GetComponent<Card>();
            placeholder.uncheck(true);
        }
    }

    /// <summary>
    /// Checks the first n + 1 placeholders of the given type, because the break only fires once i
    /// exceeds n: n = 2 checks three, n = 0 checks one and a negative n checks none. If fewer
    /// placeholders of that type exist, all of them are checked.
    /// </summary>
    public void checkByType (Card.Type type, int n)
    {
        int i = 0;
        foreach (GameObject gameObject in placeholders)
        {
            Card placeholder = gameObject.GetComponent<Card>();
            if (placeholder.type == type)
            {
                if (i > n) { break; }
                placeholder.check();
                Debug.Log("Checked 1 of " + placeholder.name);
                i++;
            }
        }
    }

    /// <summary>
    /// Counts the same way as checkByType, so n = 0 unchecks one placeholder and n = 1 unchecks
    /// two, always starting from the first of that type.
    /// </summary>
    public void uncheckByType(Card.Type type, int n)
    {
        int i = 0;
        foreach (GameObject gameObject in placeholders)
        {
            Card placeholder = gameObject.GetComponent<Card>();
            if (placeholder.type == type)
            {
                if (i > n) { break; }
                placeholder.uncheck(false);
                i++;
            }
        }
    }

    /// <summary>
    /// Restores a saved selection only when LAST_PLAY_N equals players and LAST_PLAY_DATA exists; a
    /// missing LAST_PLAY_N reads as 0. Returns true only when the entries were applied, which makes
    /// SetupCards skip its preset.
    /// </summary>
    public bool restoreFromPrefs (int players)
    {
        int lastPlayers = 0;
        if (PlayerPrefs.HasKey("LAST_PLAY_N"))
            lastPlayers = PlayerPrefs.GetInt("LAST_PLAY_N");

        if (lastPlayers == players)
        {
            Debug.LogWarning("Oye, es seleccion anterior!");
            if (PlayerPrefs.HasKey("LAST_PLAY_DATA"))
            {
                Debug.Log("Test: " + PlayerPrefs.GetString("LAST_PLAY_DATA"));
                string[] lastPlayData = PlayerPrefs.GetString("LAST_PLAY_DATA").Split('|');

                for (int i=0; i < lastPlayData.Length; i++)
                {
                    // Each '|'-separated entry is a type code and a count joined by '%'. The count
                    // is reduced by one because checkByType checks n + 1, so "3%2" checks two
                    // placeholders of Card.getType(3). A non-numeric part or an entry without '%'
                    // throws from int.Parse or the array index.
                    string[] cardData = lastPlayData[i].Split('%');
                    checkByType(Card.getType(int.Parse(cardData[0])), int.Parse(cardData[1]) - 1);
                }

                return true;
            }
            else { return false; }
        }
        else { return false; }
    }

    /// <summary>
    /// Runs once after placement and clears everything first, so restored or preset selections
    /// start from nothing. Player counts outside 4 to 15 leave all placeholders unchecked.
    /// </summary>
    public void SetupCards ()
    {
        int n = _data.playersNumber;
        uncheckAll();

        if (restoreFromPrefs(n)) { return; }

        // Each preset repeats the previous count's calls and adds one more type. Because
        // checkByType checks n + 1, the 4-player preset asks for up to three Infiltrado and two
        // each of Bruja, Ladron, Vigilante and Ciudadano.
        switch (n)
        {
            case 4:
                checkByType(Card.Type.Infiltrado, 2);
                checkByType(Card.Type.Bruja, 1);
                checkByType(Card.Type.Ladron, 1);
                checkByType(Card.Type.Vigilante, 1);
                checkByType(Card.Type.Ciudadano, 1);
                break;
            case 5:
                checkByType(Card.Type.Infiltrado, 2);
                checkByType(Card.Type.Bruja, 1);
                checkByType(Card.Type.Ladron, 1);
                checkByType(Card.Type.Vigilante, 1);
                checkByType(Card.Type.Ciudadano, 1);
                checkByType(Card.Type.Portu, 1);
                break;
            case 6:
                checkByType(Card.Type.Infiltrado, 2);
                checkByType(Card.Type.Bruja, 1);
                checkByType(Card.Type.Ladron, 1);
                checkByType(Card.Type.Vigilante, 1);
                checkByType(Card.Type.Ciudadano, 1);
                checkByType(Card.Type.Portu, 1);
                checkByType(Card.Type.Chino, 1);
                break;
            case 7:
                checkByType(Card.Type.Infiltrado, 2);
                checkByType(Card.Type.Bruja, 1);
                checkByType(Card.Type.Ladron, 1);
                checkByType(Card.Type.Vigilante, 1);
                checkByType(Card.Type.Ciudadano, 1);
                checkByType(Card.Type.Portu, 1);
                checkByType(Card.Type.Chino, 1);
                checkByType(Card.Type.Enchufado, 1);
                break;
            case 8:
                checkByType(Card.Type.Infiltrado, 2);
                checkByType(Card.Type.Bruja, 1);
                checkByType(Card.Type.Ladron, 1);
                checkByType(Card.Type.Vigilante, 1);
                checkByType(Card.Type.Ciudadano, 1);
                checkByType(Card.Type.Portu, 1);
                checkByType(Card.Type.Chino, 1);
                checkByType(Card.Type.Enchufado, 1);
                checkByType(Card.Type.Fanatico, 2);
                // Unchecks the first of the two Ciudadano placeholders checked above.
                uncheckByType(Card.Type.Ciudadano, 0);
                break;
            case 9:
                checkByType(Card.Type.Infiltrado, 2);
                checkByType(Card.Type.Bruja, 1);
                checkByType(Card.Type.Ladron, 1);
                checkByType(Card.Type.Vigilante, 1);
                checkByType(Card.Type.Ciudadano, 1);
                checkByType(Card.Type.Portu, 1);
                checkByType(Card.Type.Chino, 1);
                checkByType(Card.Type.Enchufado, 1);
                checkByType(Card.Type.Fanatico, 2);
                // Both calls restart at the first Ciudadano placeholder, so they act on the same
                // two placeholders, unchecking them and then checking them.
                uncheckByType(Card.Type.Ciudadano, 1);
                checkByType(Card.Type.Ciudadano, 1);
                break;
            case 10:
                checkByType(Card.Type.Infiltrado, 2);
                checkByType(Card.Type.Bruja, 1);
                checkByType(Card.Type.Ladron, 1);
                checkByType(Card.Type.Vigilante, 1);
                checkByType(Card.Type.Ciudadano, 1);
                checkByType(Card.Type.Portu, 1);
                checkByType(Card.Type.Chino, 1);
                checkByType(Card.Type.Enchufado, 1);
                checkByType(Card.Type.Fanatico, 2);
                uncheckByType(Card.Type.Ciudadano, 1);
                checkByType(Card.Type.Ciudadano, 1);
                checkByType(Card.Type.Guarimbero, 1);
                break;
            case 11:
                checkByType(Card.Type.Infiltrado, 2);
                checkByType(Card.Type.Bruja, 1);
                checkByType(Card.Type.Ladron, 1);
                checkByType(Card.Type.Vigilante, 1);
                checkByType(Card.Type.Ciudadano, 1);
                checkByType(Card.Type.Portu, 1);
                checkByType(Card.Type.Chino, 1);
                checkByType(Card.Type.Enchufado, 1);
                checkByType(Card.Type.Fanatico, 2);
                uncheckByType(Card.Type.Ciudadano, 1);
                checkByType(Card.Type.Ciudadano, 1);
                checkByType(Card.Type.Guarimbero, 1);
                checkByType(Card.Type.Bachaquera, 1);
                break;
            case 12:
                checkByType(Card.Type.Infiltrado, 2);
                checkByType(Card.Type.Bruja, 1);
                checkByType(Card.Type.Ladron, 1);
                checkByType(Card.Type.Vigilante, 1);
                checkByType(Card.Type.Ciudadano, 1);
                checkByType(Card.Type.Portu, 1);
                checkByType(Card.Type.Chino, 1);
                checkByType(Card.Type.Enchufado, 1);
                checkByType(Card.Type.Fanatico, 2);
                uncheckByType(Card.Type.Ciudadano, 1);
                checkByType(Card.Type.Ciudadano, 1);
                checkByType(Card.Type.Guarimbero, 1);
                checkByType(Card.Type.Bachaquera, 1);
                checkByType(Card.Type.Tentadora, 1);
                break;
            case 13:
                checkByType(Card.Type.Infiltrado, 2);
                checkByType(Card.Type.Bruja, 1);
                checkByType(Card.Type.Ladron, 1);
                checkByType(Card.Type.Vigilante, 1);
                checkByType(Card.Type.Ciudadano, 1);
                checkByType(Card.Type.Portu, 1);
                checkByType(Card.Type.Chino, 1);
                checkByType(Card.Type.Enchufado, 1);
                checkByType(Card.Type.Fanatico, 2);
                uncheckByType(Card.Type.Ciudadano, 1);
                checkByType(Card.Type.Ciudadano, 1);
                checkByType(Card.Type.Guarimbero, 1);
                checkByType(Card.Type.Bachaquera, 1);
                checkByType(Card.Type.Tentadora, 1);
                checkByType(Card.Type.Sicario, 1);
                break;
            case 14:
                checkByType(Card.Type.Infiltrado, 2);
                checkByType(Card.Type.Bruja, 1);
                checkByType(Card.Type.Ladron, 1);
                checkByType(Card.Type.Vigilante, 1);
                checkByType(Card.Type.Ciudadano, 1);
                checkByType(Card.Type.Portu, 1);
                checkByType(Card.Type.Chino, 1);
                checkByType(Card.Type.Enchufado, 1);
                checkByType(Card.Type.Fanatico, 2);
                uncheckByType(Card.Type.Ciudadano, 1);
                checkByType(Card.Type.Ciudadano, 1);
                checkByType(Card.Type.Guarimbero, 1);
                checkByType(Card.Type.Bachaquera, 1);
                checkByType(Card.Type.Tentadora, 1);
                checkByType(Card.Type.Sicario, 1);
                checkByType(Card.Type.Borracho, 1);
                break;
            case 15:
                checkByType(Card.Type.Infiltrado, 2);
                checkByType(Card.Type.Bruja, 1);
                checkByType(Card.Type.Ladron, 1);
                checkByType(Card.Type.Vigilante, 1);
                checkByType(Card.Type.Ciudadano, 1);
                checkByType(Card.Type.Portu, 1);
                checkByType(Card.Type.Chino, 1);
                checkByType(Card.Type.Enchufado, 1);
                checkByType(Card.Type.Fanatico, 2);
                uncheckByType(Card.Type.Ciudadano, 1);
                checkByType(Card.Type.Ciudadano, 1);
                checkByType(Card.Type.Guarimbero, 1);
                checkByType(Card.Type.Bachaquera, 1);
                checkByType(Card.Type.Tentadora, 1);
                checkByType(Card.Type.Sicario, 1);
                checkByType(Card.Type.Borracho, 1);
                checkByType(Card.Type.Corruptor, 1);
                break;
            default:
                break;
        }
    }
}
