// Stand-in for the NGUI widgets that the scripts use: components that hold their values, drawn by nobody.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text = string.Empty;
    public Color color;
}

public class UITexture : MonoBehaviour
{
    public Texture mainTexture;
    public Color color;
}

public class UIButton : MonoBehaviour { }

public class UISlider : MonoBehaviour
{
    public float value;
}

public class UI2DSprite : MonoBehaviour
{
    public float fillAmount;
}
