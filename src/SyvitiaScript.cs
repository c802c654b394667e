/*
 * On click, opens a fixed web address in the system browser.
 */
using UnityEngine;

public class SyvitiaScript : MonoBehaviour {

	public void OnClick() {
		Application.OpenURL ("http://developer.example");
	}
}
