using UnityEngine;

public class ResumeStoryButton : MonoBehaviour {

    public GameObject _pauseButton;

    public void OnClick()
    {
        _pauseButton.SetActive(true);
        this.gameObject.SetActive(false);
    }
}
