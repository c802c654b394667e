/*
 * Wraps one carousel item. UISpinner places it by writing local position and rotation through the
 * setters, which apply at once. The label and button found in Start back the text and enable
 * accessors, and Start also records the starting local position and rotation.
 */
using UnityEngine;

[RequireComponent(typeof(UILabel))]
[RequireComponent(typeof(UIButton))]
public class UISpinnerComponent : MonoBehaviour
{
    private UILabel _text;
    private UIButton _button;

    private bool _needUpdatePos = false;
    private bool _needUpdateRot = false;

    private Vector3 _newPos;
    private Vector3 _newRot;

    private Vector3 _oldPos;
    private Vector3 _oldRot;

    private float speed = 1f;
    // Use this for initialization
    void Start()
    {
        // Accessors that use _text and _button need Start to have run first.
        _text = GetComponent<UILabel>();
        _button = GetComponent<UIButton>();
        _oldPos = transform.localPosition;
        _oldRot = transform.localRotation.eulerAngles;
    }

    // Update is called once per frame
    void Update()
    {

    }

    void FixedUpdate()
    {

    }

    /// <summary>
    /// Unity returns euler angles in the range 0 to 360, so a rotation set to (0,-30,0) reads back
    /// as (0,330,0).
    /// </summary>
    public Vector3 getRotation()
    {
        return transform.localRotation.eulerAngles;
    }

    public void setRotation(Vector3 euler)
    {
        transform.localRotation = Quaternion.Euler(euler);

    }

    public void setPosition(Vector3 position)
    {
        transform.localPosition = position;
    }

    public Vector3 getPosition()
    {
        return transform.localPosition;
    }
    public void setButtonEnabled(bool enabled)
    {
        _button.enabled = enabled;
    }

    public string getText()
    {
        return _text.text;
    }

    public void setText(string text)
    {
        _text.text = text;
    }
}
