/*
 * Runs the discussion timer. It starts itself from Update while runningState is 0, counts down
 * once per second from GameData.gameTime, plays the pack's countdown and votation clips, and
 * finally loads sceneID. Pause and resume turn the repeating clockTick invocation off and on, and
 * runningState 2 keeps Update from restarting it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CountdownScript : MonoBehaviour
{
	public UILabel label;
	public AudioSource _audioSource;
	public GameObject _pauseWindow;
	public AudioClip _clip;
	public AudioClip _votation;
	public int currentTime = 0;

	private int runningState = 0;
    public int sceneID = 2;

	public void run()
	{
        GameData _data = GameObject.FindGameObjectWithTag("GameData").GetComponent<GameData>();
		runningState = 1;
		currentTime = _data.gameTime;
        _clip = FindObjectOfType<PacksContainer>().getPack(_data.gamemode, _data.language).GetComponent<AudioPackManager>().countdown;
        _votation = FindObjectOfType<PacksContainer>().getPack(_data.gamemode, _data.language).GetComponent<AudioPackManager>().votation;
		// A zero delay makes the first tick run at once, so with gameTime 125 the label first
		// shows 02 : 04.
		InvokeRepeating("clockTick", 0, 1f);
	}

	public void stop()
	{
		runningState = 0;
		if (IsInvoking("clockTick")) { CancelInvoke("clockTick"); }
        SceneManager.LoadScene(sceneID);
    }

	public void pause()
	{
		runningState = 2;
		_pauseWindow.SetActive(true);
		if (IsInvoking("clockTick")) { CancelInvoke("clockTick"); }
	}

	public void resume()
	{
		runningState = 1;
		_pauseWindow.SetActive(false);
		// Ticks at once again, so each resume also takes a second off the clock.
		InvokeRepeating("clockTick", 0, 1f);
	}

	/// <summary>
	/// Decrements before acting: the countdown clip plays at 10, the label color toggles each tick
	/// from 10 down to 0, votation plays at -1, and at -4 the Data object is destroyed and sceneID
	/// is loaded. Negative times are never drawn, so the label stays at 00 : 00.
	/// </summary>
	void clockTick()
	{
		currentTime--;
        if (currentTime == 10)
        {
            _audioSource.clip = _clip;
            _audioSource.Play();
        } else if (currentTime == -1)
        {
            if (_votation != null)
            {
                _audioSource.clip = _votation;
                _audioSource.Play();
            }
        } else if (currentTime == -4)
        {
            DataContainer _data = GameObject.FindGameObjectWithTag("Data").GetComponent<DataContainer>();
            Destroy(_data.gameObject);
            SceneManager.LoadScene(sceneID);
        }

        if (currentTime <= 10 && currentTime >= 0)
        {
            if (label.color == Color.red)
            {
                label.color = Color.black;
            } else
            {
                label.color = Color.red;
            }
        }
        
        if (currentTime >= 0)
        {
            drawTime();
        }
	}

	void drawTime()
	{
		string minutes;
		string seconds;

		int _min = currentTime / 60;
		int _sec = resto(currentTime, 60);

		if (_min < 10)
		{
			minutes = "0" + _min;
		}
		else
		{
			minutes = _min.ToString();
		}

		if (_sec < 10)
		{
			seconds = "0" + _sec;
		}
		else
		{
			seconds = _sec.ToString();
		}

		label.text = minutes + " : " + seconds;
	}

	/// <summary>
	/// Remainder through truncating division, equal to a % b; for example, 124 and 60 give 124 -
	/// 120 = 4.
	/// </summary>
	int resto(int a, int b)
	{
		int resta; int division;

		division = a / b;
		resta = a - (b * division);

		return resta;
	}

	void Start()
	{
	}

    void Update()
    {
        if (runningState == 0)
        {
            run();
        }
    }

    
}
