/*
 * Holds a card texture together with a name and its story text, all set by the constructor.
 */
using UnityEngine;

public class StoryFragment
{

    public Texture card;
    public string name;
    public string story_fragment;

    public StoryFragment(Texture card, string name, string story_fragment)
    {
        this.card = card;
        this.name = name;
        this.story_fragment = story_fragment;
    }
}
