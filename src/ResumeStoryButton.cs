/*
 * Resumes the StoryManager, then hides itself and shows the pause button again.
 */
using UnityEngine;

public class ResumeStoryButton : MonoBehaviour {

    public GameObject _pauseButton;

    public void OnClick()
    {
        FindObjectOfType<StoryManager>().resume();
        _pauseButton.SetActive(true);
        this.gameObject.SetActive(false);
    }
}
