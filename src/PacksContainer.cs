/*
 * Looks up packs by a linear search over the serialized list, by mode and language or by id. It
 * returns the first match, or null if none matches.
 */
using UnityEngine;

public class PacksContainer : MonoBehaviour {

	[SerializeField]
	GameObject[] packs;

	public GameObject getPack(PackConfig.Modes _mode, PackConfig.Languages _lang) {
		foreach (GameObject pack in this.packs) {
			PackConfig pConfig = pack.GetComponent<PackConfig>();
			if(pConfig.language == _lang && pConfig.mode == _mode) {
				return pack;
			}
		}
		return null;
	}

	public GameObject getPack(string _id) {
		foreach (GameObject pack in this.packs) {
			PackConfig pConfig = pack.GetComponent<PackConfig>();
			// Depends on each pack's `PackConfig.Start` having already set `id`.
			if(pConfig.id.Equals(_id)) {
				return pack;
			}
		}
		return null;
	}

}
