/*
 * Resumes the CountdownScript and swaps itself for the pause button, only when _pauseButton is
 * assigned.
 */
using UnityEngine;

public class ResumeCountdownButtonScript : MonoBehaviour
{
	public GameObject _pauseButton;

    public void OnClick()
	{
		if (_pauseButton != null)
		{
			FindObjectOfType<CountdownScript>().resume();
			_pauseButton.SetActive(true);
			this.gameObject.SetActive(false);
		}
	}
}
