/*
 * `Start` builds `id` from mode and language, for example "InfiltradoEnglish", and renames the
 * object to "Pack_Infiltrado_English"; `PacksContainer` matches packs against this id.
 */
using UnityEngine;

public class PackConfig : MonoBehaviour {

	public enum Modes {Infiltrado};
	public enum Languages {Spanish, English, French};

	public Modes mode = Modes.Infiltrado;
	public Languages language = Languages.Spanish;
	public string id;

	public void Start() {
		this.id = this.mode.ToString () + this.language.ToString ();
		this.gameObject.name = "Pack_" + this.mode.ToString () + "_" + this.language.ToString ();
	}

}
