/*
 * Destroys the object tagged GameData when the home action fires.
 */
using UnityEngine;

public class CleanData : MonoBehaviour {
    public string Tag = "GameData";

    public void OnGoingHome() {
        Destroy(GameObject.FindGameObjectWithTag("GameData"));
    }
}
