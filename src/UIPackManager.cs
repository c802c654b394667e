/*
 * Looks up a key case-insensitively in UI, and the first match wins. A missing key returns the
 * text "null", not a null reference.
 */
using UnityEngine;
public class UIPackManager : MonoBehaviour {

    public CustomStringMap[] UI;

    public string getValue(string key)
    {
        string returnVal = "null";
        foreach (CustomStringMap item in UI)
        {
            if (item.key.ToLower().Equals(key.ToLower()))
            {
                returnVal = item.value;
                break;
            }
        }
        return returnVal;
    }
}
