/*
 * One card definition with its type, image and per-language names; getName compares each key with
 * the language enum's name case-insensitively, takes the first match, and returns the literal text
 * "null" when none matches.
 */
using UnityEngine;

public class CardBox : MonoBehaviour
{
    public Card.Type type;
    public Texture2D image;
    public CustomStringMap[] names;

    public string getName (PackConfig.Languages language)
    {
        string langstr = language.ToString();
        string res = "null";

        foreach (CustomStringMap idioma in names)
        {
            if (idioma.key.ToLower().Equals(langstr.ToLower()))
            {
                res = idioma.value;
                break;
            }
        }

        return res;
    }
}
