/*
 * Serializable string pair; CardBox.getName compares key with a language name and returns value.
 */
using System;

[Serializable]
public class CustomStringMap {
    public string key;
    public string value;
}
