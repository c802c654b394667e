/*
 * On click, sends `OnReturningHomeEvent` to the object tagged "GameData", which destroys it.
 */
using UnityEngine;

public class HomeButtonEvents : MonoBehaviour {

    public void OnClick()
    {
        GameObject.FindGameObjectWithTag("GameData").SendMessage("OnReturningHomeEvent");
    }

}
