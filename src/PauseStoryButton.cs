using UnityEngine;

public class PauseStoryButton : MonoBehaviour {
    public GameObject _resumeButton;

    public void OnClick() {
        _resumeButton.SetActive(true);
        this.gameObject.SetActive(false);
    }
}
