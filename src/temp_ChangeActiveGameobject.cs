/*
 * On click, deactivates `HideThis` and activates `ShowThis`, only when both are assigned.
 */
using UnityEngine;

public class temp_ChangeActiveGameobject : MonoBehaviour {

	public GameObject HideThis;
	public GameObject ShowThis;

	void Start () {
	
	}

	void Update () {
	
	}

	public void OnClick() {
		if (HideThis != null && ShowThis != null) {
			this.HideThis.SetActive(false);
			this.ShowThis.SetActive(true);
		}
	}
}
