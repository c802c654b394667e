/*
 * Swaps the `UITexture` to `pressedSprite` on click and, after `pressDuration` seconds, restores
 * the texture captured at `Start` using a coroutine. Each click starts its own coroutine.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

[RequireComponent(typeof(UITexture))]
public class ChangeSpriteOnButtonPressed : MonoBehaviour {

	public Texture pressedSprite;
	UITexture _uiTexture;
	Texture _originalTexture;
	public float pressDuration = 0.5f;

	// Use this for initialization
	void Start () {
		this._uiTexture = GetComponent<UITexture> ();
		this._originalTexture = this._uiTexture.mainTexture;
	}
	
	public void OnClick () {
		_uiTexture.mainTexture = pressedSprite;
		StartCoroutine (restoreDefaultTexture());
	}

	IEnumerator restoreDefaultTexture() {
		yield return new WaitForSeconds (pressDuration);
		_uiTexture.mainTexture = _originalTexture;
	}

}
