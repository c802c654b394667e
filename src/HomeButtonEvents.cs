using UnityEngine;

public class HomeButtonEvents : MonoBehaviour {

    public void OnClick()
    {
    }

}
