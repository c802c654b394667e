/*
 * Holds the manual text for one pack; `manualWindowScript` displays it.
 */
using UnityEngine;

public class ManualPackManager : MonoBehaviour {

	public string manual;
}
