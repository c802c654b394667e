/*
 * Pauses the scene's CountdownScript and swaps itself for the resume button; it does nothing while
 * _resumeButton is unassigned.
 */
using UnityEngine;

public class PauseCountdownButtonScript : MonoBehaviour
{
	public GameObject _resumeButton;

    public void OnClick()
	{
        
		if (_resumeButton != null)
		{
			FindObjectOfType<CountdownScript>().pause();
			_resumeButton.SetActive(true);
			this.gameObject.SetActive(false);
		}
	}
}
