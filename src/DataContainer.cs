/*
 * Holds the codes of the selected cards; `PlayButtonScript` fills it and keeps it across the scene
 * load.
 */
using UnityEngine;

public class DataContainer : MonoBehaviour {

	public int[] cards;
	
}
