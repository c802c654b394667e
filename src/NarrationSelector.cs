/*
 * Cycles a narration choice through codes 0 to 2, showing a title and label for each code and
 * writing the code to GameData as the language. Start draws code 0 before GameData is known. The
 * first Update then finds GameData, takes its language code and redraws. moveForward and
 * moveBackward call into _gameData, so they need that first Update to have run.
 */
using UnityEngine;

public class NarrationSelector : MonoBehaviour
{
    public UILabel title;
    public UILabel label;
    private GameData _gameData;
    private int _currentCode;
    // Use this for initialization
    void Start()
    {
        setByCode();
    }

    // Update is called once per frame
    void Update()
    {
        if (_gameData == null)
        {
            _gameData = FindObjectOfType<GameData>();
            _currentCode = (int)_gameData.language;
            setByCode();
        }
    }

    public void moveForward()
    {
        // Going forward wraps 2 to 0, and going backward wraps 0 to 2, so only three codes are
        // reachable from here.
        if (_currentCode + 1 > 2)
        {
            _currentCode = 0;
        }
        else
        {
            _currentCode++;
        }
        setByCode();
        _gameData.setLanguageByID(_currentCode);
    }

    public void moveBackward()
    {

        if (_currentCode - 1 < 0)
        {
            _currentCode = 2;
        }
        else
        {
            _currentCode--;
        }
        setByCode();
        _gameData.setLanguageByID(_currentCode);
    }

    private void setByCode()
    {
        string newTitle = string.Empty;
        string newLabel = string.Empty;
        // Any other code, such as a GameData language that casts to 3, leaves both labels empty.
        switch (_currentCode)
        {
            case 0:
                newTitle = "Narración";
                newLabel = "Hombre, es 1";
                break;
            case 1:
                newTitle = "Narration";
                newLabel = "Male, en 1";
                break;
            case 2:
                newTitle = "Narration";
                newLabel = "Male, fr 1";
                break;
            default:
                break;
        }

        title.text = newTitle;
        label.text = newLabel;
    }
}
