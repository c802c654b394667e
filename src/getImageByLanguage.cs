/*
 * Chooses a texture for the current `GameData` language by matching `ImageLang.language` against
 * the enum name, for example "French". It falls back to the entry labelled "default", or null if
 * there is none.
 */
using UnityEngine;

[System.Serializable]
public class ImageLang {
	public string language;
	public Texture2D image;
}

[RequireComponent(typeof(UITexture))]
public class getImageByLanguage : MonoBehaviour {
	public ImageLang[] options;

	/// <summary>
	/// Returns the first entry labelled "default", or null.
	/// </summary>
	private Texture2D getDefault() {
		Texture2D result = null;
		foreach (ImageLang lang in this.options) {
			if(lang.language == "default") {
				result = lang.image;
				break;
			}
		}
		return result;
	}

	void Start () {
		GameData _settings = GameObject.FindObjectOfType<GameData>();
		string key = _settings.language.ToString();
		bool found = false;
		foreach(ImageLang _lang in this.options) {
			if(_lang.language == key) {
				this.gameObject.GetComponent<UITexture>().mainTexture = _lang.image;
				found = true;
				break;
			}
		}

		if(!found) {
			this.gameObject.GetComponent<UITexture>().mainTexture = this.getDefault();
		}

	}
	
}
