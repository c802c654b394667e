/*
 * Plays the role narration. At Start it turns the chosen card ids into an ordered list of
 * AudioCard entries, and Update then plays them one at a time through the nextNarration coroutine
 * before loading scene 8. Each entry's id, direction and _type are passed to the pack's
 * getFragmentByCode and getByCode to fill the icon, name and text widgets and to pick the clip.
 * narrationStatus is shared with pause and resume; while paused, no new entry starts and the role
 * wait stops advancing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class StoryManager : MonoBehaviour {
    public AudioSource narrationSource;
    public AudioSource backgroundSource;
    public AudioClip _background;

    public AudioPackManager pack;

    public GameObject _icon;
    public GameObject _name;
    public GameObject _text;

    public GameObject pauseWindow;

    public float waitRole = 5;
    private int _count;
    private int _maxCount;
    private DataContainer _data;

    public List<int> _cards;
    public List<AudioCard> cards;

    /// <summary>
    /// _type is 2 only for ids 11 and 13 when id 12 is among the cards, and 1 otherwise; the pack
    /// reads 1 as its a variant and any other value as b.
    /// </summary>
    public class AudioCard {
        public int _id;
        public int _direction;
        public int _type;

        public AudioCard (int id, int direction, List<int> _cards) {
            _id = id;
            _direction = direction;

            bool hasInfiltrado = false;
            if (id == 11 || id == 13) {
                foreach (int _c in _cards) {
                    if (_c == 12) {
                        hasInfiltrado = true;
                        break;
                    }
                }
            }

            if (hasInfiltrado) {
                _type = 2;
            } else {
                _type = 1;
            }
        }
    }

    private bool narrationCalled;
    private bool playingGame;

    private GameData _gameData;

    private int narrationStatus;

    /// <summary>
    /// Removes entries of _list that equal a value kept earlier in the pass; newList only records
    /// kept values and is not returned.
    /// </summary>
    private void removeRepeted (ref List<int> _list) {
        List<int> newList = new List<int>();

        for (int i = 0; i < _list.Count; i++) {
            bool repeated = false;

            foreach (int x in newList) {
                if (_list[i] == x) {
                    repeated = true;
                    break;
                }
            }

            if (!repeated) { newList.Add(_list[i]); }
            else { _list.RemoveAt(i); }
        }
    }

    void Start () {
        _data = GameObject.FindGameObjectWithTag("Data").GetComponent<DataContainer>();
        _gameData = GameObject.FindGameObjectWithTag("GameData").GetComponent<GameData>();
        pack = FindObjectOfType<PacksContainer>().getPack(_gameData.gamemode, _gameData.language).GetComponent<AudioPackManager>();
        waitRole = _gameData.roleTime;

        // Sorting puts -1 entries first and equal ids next to each other, so narration runs in
        // ascending id order and the build loop can skip a repeat by comparing it with its
        // neighbor.
        _cards = new List<int>(_data.cards);
        _cards.Sort();

        for (int i = 0; i < _cards.Count; i++) {
            if (_cards[i] == -1) {
                _cards.Remove(-1);
            }
        }

        removeRepeted(ref _cards);

        // Entries run in this order: the opening (0, 0), a start and an end entry for each
        // distinct id, and the closing (0, 1). For cards 12, 11, 12, -1 the sorted, filtered list
        // is 11, 12, which gives six entries, with both id 11 entries at _type 2 because 12 is
        // present.
        cards = new List<AudioCard>();
        cards.Add(new AudioCard(0, 0, _cards));
        for (int i = 0; i < _cards.Count; i++) {
            if (_cards[i] != -1) {
                if (i > 0) { //si la tarjeta no esta repetida
                    if(_cards[i] == _cards[i-1]) {
                        continue;
                    }
                }

                cards.Add(new AudioCard(_cards[i], 0, _cards));
                cards.Add(new AudioCard(_cards[i], 1, _cards));
            }
        }
        cards.Add(new AudioCard(0, 1, _cards));

        _maxCount = cards.Count;

        playingGame = true;
    }

    void Update () {
        // The narrationStatus check is needed because a paused AudioSource reports isPlaying as
        // false, which would otherwise look like the clip had ended. narrationCalled blocks a
        // second coroutine while one is still waiting out the role time.
        if(playingGame && narrationStatus == 0 ) {
            if(_count < _maxCount && !narrationSource.isPlaying && !narrationCalled) {
                StartCoroutine(nextNarration());
            } else {
                //wait :v
            }

            // After the last entry this waits for its clip to finish before leaving; setting
            // playingGame to false makes it run only once.
            if(_count == _maxCount && !narrationSource.isPlaying) {
                Debug.Log("Fin narración, siguiente panel");
                playingGame = false;
                OnEndNarration();
            }

            if(_count > _maxCount) {
                Debug.Log("Fin narración, siguiente panel");
                playingGame = false;
                OnEndNarration();
            }
        }
    }

    public void OnEndNarration () {
        SceneManager.LoadScene(8);
    }

    public void pause () {
        narrationStatus = 1;
        narrationSource.Pause();
        backgroundSource.Pause();
        pauseWindow.SetActive(true);
    }

    public void resume () {
        narrationStatus = 0;
        narrationSource.UnPause();
        backgroundSource.UnPause();
        pauseWindow.SetActive(false);
    }

    IEnumerator nextNarration () {
        if (narrationStatus == 1) { yield return null; }

        // Background audio loops during the role wait, and entry 0 skips the wait so the opening
        // plays at once. waited grows only while not paused, so paused time does not count toward
        // waitRole.
        narrationCalled = true;
        backgroundSource.clip = _background;
        backgroundSource.loop = true;
        backgroundSource.Play();
        if (_count != 0) {
            Debug.Log("Card: " + cards[_count]._id + " Count: " + _count + " Max: " + _maxCount);
            for (float waited = 0; waited < waitRole; waited += narrationStatus == 0 ? Time.deltaTime : 0) { yield return null; }
        }
        backgroundSource.Stop();

        Debug.Log("ID: " + cards[_count]._id + " Direction: " + cards[_count]._direction + " Type: " + cards[_count]._type);
        StoryFragment _frag = pack.getFragmentByCode(cards[_count]._id, cards[_count]._direction, cards[_count]._type);

        // A null fragment skips the entry without text or audio, and clearing narrationCalled lets
        // Update start the next one.
        if(_frag == null) {
            _count++;
            narrationCalled = false;
            Debug.Log("ababab");
        } else {
            if (_frag.card != null) {
                _icon.GetComponent<UITexture>().mainTexture = _frag.card;
                _icon.SetActive(true);
            } else {
                _icon.SetActive(false);
            }

            // An empty name, as code 0 gives, hides the name label, just as a null texture hides
            // the icon.
            if (!_frag.name.Equals(string.Empty)) {
                _name.GetComponent<UILabel>().text = _frag.name;
                _name.SetActive(true);
            } else {
                _name.SetActive(false);
            }

            _text.GetComponent<UILabel>().text = _frag.story_fragment;

            narrationSource.clip = pack.getByCode(cards[_count]._id, cards[_count]._direction, cards[_count]._type);
            narrationSource.Play();
            // The count advances right after Play while the clip is still running; Update waits
            // for isPlaying to drop before starting the next entry.
            _count++;
            narrationCalled = false;
        }
    }
}
