/*
 * Pauses the StoryManager, then hides itself and shows the resume button.
 */
using UnityEngine;

public class PauseStoryButton : MonoBehaviour {
    public GameObject _resumeButton;

    public void OnClick() {
        FindObjectOfType<StoryManager>().pause();
        _resumeButton.SetActive(true);
        this.gameObject.SetActive(false);
    }
}
