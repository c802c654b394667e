/*
 * Shows one of two lore texts from the current pack and plays its matching clip, if there is one.
 * The pack is looked up by the gamemode name followed by the language name. Opening moves the
 * window to the world origin. Closing moves it to x = 908 and stops any clip that is playing.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class storyWindowManager : MonoBehaviour
{
    public GameObject windowPanel;
    public UILabel _lLore;
    public AudioSource _aSource;


    // Use this for initialization
    void Start()
    {
        _aSource = GetComponent<AudioSource>();
    }

    public void OnCloseClick()
    {
        this.transform.position = new Vector3(908, 0, 0);
        if (_aSource.isPlaying)
        {
            _aSource.Stop();
        }
    }
    public void openLeft()
    {
        open(0);
    }
    public void openRight()
    {
        open(1);
    }
    public void open(int id)
    {
        GameData gameData = FindObjectOfType<GameData>();
        string packID = gameData.gamemode.ToString() + gameData.language.ToString();
        LorePackManager lorePack = gameData.GetComponent<PacksContainer>().getPack(packID).GetComponent<LorePackManager>();
        this.transform.position = Vector3.zero;
        // An id of 0 shows the left story; any other id shows the right one.
        if (id == 0)
        {
            _lLore.text = lorePack.story_left;
            // Without a clip, the text still shows and no new clip is started.
            if (lorePack.aStory_left != null)
            {
                _aSource.clip = lorePack.aStory_left;
                _aSource.Play();
            }
        }
        else
        {
            _lLore.text = lorePack.story_right;
            if (lorePack.aStory_right != null)
            {
                _aSource.clip = lorePack.aStory_right;
                _aSource.Play();
            }
        }
    }
}
