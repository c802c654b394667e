/*
 * Shows and edits the game duration stored on the shared GameData object, in 30-second steps. Each
 * change is saved through PlayerPrefsManager and the label is redrawn as mm : ss.
 */
using UnityEngine;

public class GameTimerController : MonoBehaviour
{
    public GameData _data;
    public UILabel _label;

    // Use this for initialization
    void Start()
    {
        // GameData is found by its tag and then kept across scene loads, so the duration set here
        // carries into later scenes.
        _data = GameObject.FindGameObjectWithTag("GameData").GetComponent<GameData>();
        _label.text = drawTime();
        DontDestroyOnLoad(_data.gameObject);
    }

    public void OnGameTimeIncrease()
    {
        _data.gameTime += 30;
        PlayerPrefsManager.saveGameTimer(_data.gameTime);
        _label.text = drawTime();
    }
    public void OnGameTimeDecrease()
    {
        // Decreasing stops at 30 seconds. At 30 or below, nothing changes and the label is not
        // redrawn.
        if (_data.gameTime > 30)
        {
            _data.gameTime -= 30;
            PlayerPrefsManager.saveGameTimer(_data.gameTime);
            _label.text = drawTime();
        }

    }
    int resto(int a, int b)
    {
        // Integer remainder, the same result as a % b for these inputs: resto(150, 60) = 150 -
        // 60*2 = 30.
        int divtot = a / b;
        int multiplicacion = b * divtot;
        int resta = a - multiplicacion;
        return resta;
    }
    string drawTime()
    {
        string returnMinutes;
        string returnSeconds;

        // Example: 150 seconds gives 2 minutes and 30 seconds, drawn as "02 : 30". A value of 100
        // minutes or more prints all its digits.
        int minutes = _data.gameTime / 60;
        int seconds = resto(_data.gameTime, 60);

        if (minutes < 10)
        {
            returnMinutes = "0" + minutes.ToString();
        }
        else
        {
            returnMinutes = minutes.ToString();
        }
        if (seconds < 10)
        {
            returnSeconds = "0" + seconds.ToString();
        }
        else
        {
            returnSeconds = seconds.ToString();
        }

        return returnMinutes + " : " + returnSeconds;
    }

}
