/*
 * Holds two stories, each as text and as an audio clip; there is no behaviour.
 */
using UnityEngine;

public class LorePackManager : MonoBehaviour {

	public AudioClip aStory_right, aStory_left;
	public string story_right, story_left;

}
