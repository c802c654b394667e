/*
 * Shows a label's text for two seconds; a new show restarts the timer.
 */
using UnityEngine;

public class ShowToast : MonoBehaviour {
	public UILabel label;

	public void show(string text) {
		this.label.text = text;
		this.label.gameObject.SetActive (true);
		CancelInvoke ("hide");
		Invoke ("hide", 2f);
	}

	void hide() {
		this.label.gameObject.SetActive (false);
	}
}
