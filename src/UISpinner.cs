/*
 * Lays out a carousel of items. The centre item sits at zero plus optional offsets, its two
 * neighbours are placed on either side through getPosition and getAngle, and every other item is
 * hidden. Scrolling up or down moves currentCenter by one with wraparound and lays the items out
 * again through setCurrentCenter. A click scrolls up and then sends the spinner's ID and new
 * centre index to the GameData object. currentCenter may be set from outside before Start runs.
 */
using UnityEngine;

public class UISpinner : MonoBehaviour
{
    public string spinnerID;
    public UISpinnerComponent[] _items;
    /// <summary>
    /// Index of the centred item in _items. setCurrentCenter indexes _items with it directly, so it
    /// has to stay within 0..Length-1.
    /// </summary>
    public int currentCenter;

    /// <summary>
    /// Base local position and rotation of a side item. getPosition and getAngle use them unchanged
    /// for one side and mirrored for the other.
    /// </summary>
    public Vector3 position = Vector3.zero;
    public Vector3 angle = Vector3.zero;

    public Vector3 posOffset = Vector3.zero;
    public Vector3 angleOffset = Vector3.zero;

    /// <summary>
    /// A frozen axis keeps its sign when a side is mirrored with direction -1.
    /// </summary>
    public bool freezePosX;
    public bool freezePosY;
    public bool freezePosZ;

    public bool freezeAngleX;
    public bool freezeAngleY;
    public bool freezeAngleZ;

    /// <summary>
    /// These flags choose which offset axes also apply to the centre item. The centre's other axes
    /// stay at zero.
    /// </summary>
    public bool applyPosXOffsetToCenter;
    public bool applyAngleXOffsetToCenter;

    public bool applyPosYOffsetToCenter;
    public bool applyAngleYOffsetToCenter;

    public bool applyPosZOffsetToCenter;
    public bool applyAngleZOffsetToCenter;

    /// <summary>
    /// These flags flip the sign of an offset axis on the mirrored side.
    /// </summary>
    public bool invertPosXOffset;
    public bool invertPosYOffset;
    public bool invertPosZOffset;

    public bool invertAngleXOffset;
    public bool invertAngleYOffset;
    public bool invertAngleZOffset;


    /// <summary>
    /// Receives OnClickSpinnerEvent messages. Start overwrites any inspector value with the
    /// GameData object.
    /// </summary>
    public GameObject onclickEvent;

    // Use this for initialization
    void Start()
    {
        onclickEvent = FindObjectOfType<GameData>().gameObject;
        // Up, then down, lays the spinner out on the starting centre. Each step changes the
        // centre, so a layout always happens.
        animateScrollUp();
        animateScrollDown();
    }

    // Update is called once per frame
    void Update()
    {

    }
    /**
	 * Refresca el display.
	 * */
    public void refresh()
    {
        // Scrolls up one step, so the centre moves on by one rather than being redrawn in place.
        animateScrollUp();
    }
    private void OnClickSpinnerEvent()
    {
        if (onclickEvent != null)
        {
            // The message argument is spinnerID and currentCenter joined by a pipe: ID "A" at
            // centre 2 gives "A|2".
            onclickEvent.SendMessage("OnClickSpinnerEvent", spinnerID + "|" + currentCenter);
        }
    }
    public void OnClick()
    {
        // Scrolling happens first, so the index reported is the new centre, not the item that was
        // centred when clicked.
        animateScrollUp();
        OnClickSpinnerEvent();
    }

    /// <summary>
    /// Side items start from position and the centre starts from zero. Direction -1 negates each
    /// unfrozen axis, then each offset axis flagged to invert. For the centre, the offset keeps
    /// only the axes flagged applyPos...OffsetToCenter. Example: position (100,0,0), posOffset
    /// (0,10,0) and direction -1 with invertPosYOffset give (-100,0,0) + (0,-10,0) = (-100,-10,0).
    /// </summary>
    Vector3 getPosition(int direction, bool isCenter = false)
    {
        Vector3 pos;
        Vector3 posOff = posOffset;
        pos = isCenter ? Vector3.zero : position;

        if (direction == -1)
        {
            if (!freezePosX)
            {
                pos.x = pos.x * -1;
            }
            if (!freezePosY)
            {
                pos.y = pos.y * -1;
            }
            if (!freezePosZ)
            {
                pos.z = pos.z * -1;
            }

        }

        if (isCenter)
        {
            Vector3 offsetToZero = Vector3.zero;

            if (applyPosXOffsetToCenter)
                offsetToZero.x = posOffset.x;
            if (applyPosYOffsetToCenter)
                offsetToZero.y = posOffset.y;
            if (applyPosZOffsetToCenter)
                offsetToZero.z = posOffset.z;

            posOff = offsetToZero;
        }

        if (direction == -1)
        {
            if (invertPosXOffset)
                posOff.x = posOff.x * -1;
            if (invertPosYOffset)
                posOff.y = posOff.y * -1;
            if (invertPosZOffset)
                posOff.z = posOff.z * -1;

            
        }

        return pos + posOff;
    }

    /// <summary>
    /// Applies the same steps as getPosition to angle, angleOffset and the angle flags.
    /// </summary>
    Vector3 getAngle(int direction, bool isCenter = false)
    {
        Vector3 ang;
        Vector3 angOff = angleOffset;
        ang = isCenter ? Vector3.zero : angle;

        if (direction == -1)
        {
            if (!freezeAngleX)
            {
                ang.x = ang.x * -1;
            }
            if (!freezeAngleY)
            {
                ang.y = ang.y * -1;
            }
            if (!freezeAngleZ)
            {
                ang.z = ang.z * -1;
            }
        }

        if (isCenter)
        {
            Vector3 offsetToZero = Vector3.zero;

            if (applyAngleXOffsetToCenter)
                offsetToZero.x = angleOffset.x;
            if (applyAngleYOffsetToCenter)
                offsetToZero.y = angleOffset.y;
            if (applyAngleZOffsetToCenter)
                offsetToZero.z = angleOffset.z;

            angOff = offsetToZero;
        }

        if (direction == -1)
        {
            if (invertAngleXOffset)
                angOff.x = angOff.x * -1;
            if (invertAngleYOffset)
                angOff.y = angOff.y * -1;
            if (invertAngleZOffset)
                angOff.z = angOff.z * -1;
        }

        return ang + angOff;
    }

    /**
	 * Setea y Actualiza los valores del carousel
	 * para que el item newCenter quede centrado en el view.
	 * */
    public void setCurrentCenter(int newCenter)
    {
        // Passing an index equal to the current one only logs a message; nothing is moved or
        // shown.
        if (newCenter != currentCenter)
        {
            // All items are hidden first, so only the three placed below stay visible. With two
            // items, the left and right neighbours are the same item, and the right placement,
            // done later, wins.
            foreach (UISpinnerComponent item in _items)
            {
                item.gameObject.SetActive(false);
            }

            UISpinnerComponent centralItem = _items[newCenter];
            centralItem.setPosition(getPosition(1, true));
            centralItem.setRotation(getAngle(1, true));
            centralItem.gameObject.SetActive(true);

            // Neighbour indices wrap: with 5 items and centre 0, the left neighbour is 4 and the
            // right neighbour is 1.
            int index = newCenter - 1;
            if (index < 0)
            {
                index = _items.Length - 1;
            }

            UISpinnerComponent left = _items[index];
            // The left item takes the unmirrored position but the mirrored angle. The right item
            // takes the opposite pair.
            left.setPosition(getPosition(1, false));
            left.setRotation(getAngle(-1, false));
            left.gameObject.SetActive(true);

            index = newCenter + 1;
            if (index >= _items.Length)
            {
                index = 0;
            }

            UISpinnerComponent right = _items[index];
            right.setPosition(getPosition(-1, false));
            right.setRotation(getAngle(1, false));
            right.gameObject.SetActive(true);

            currentCenter = newCenter;
        }
        else
        {
            UnityEngine.Debug.Log("New center is equal to old center, we are not going to update anything!");
        }

    }

    public void animateScrollUp()
    {
        // Advances the centre by one, wrapping from the last index to 0. With fewer than two items
        // it only logs a message.
        if (_items != null)
        {
            if (_items.Length > 1)
            {
                int newCenter = currentCenter + 1;
                if (newCenter >= _items.Length)
                {
                    newCenter = 0;
                }
                setCurrentCenter(newCenter);
            }
            else
            {
                UnityEngine.Debug.LogWarning("Can not scroll up since there is just one item!");
            }
        }
        else
        {
            UnityEngine.Debug.LogError("There are no items in the Spinner!");

        }
    }

    public void animateScrollDown()
    {
        // Moves the centre back by one, wrapping from 0 to the last index. It makes the same
        // item-count checks as scrolling up.
        if (_items != null)
        {
            if (_items.Length > 1)
            {
                int newCenter = currentCenter - 1;
                if (newCenter < 0)
                {
                    newCenter = _items.Length - 1;
                }
                setCurrentCenter(newCenter);
            }
            else
            {
                UnityEngine.Debug.LogWarning("Can not scroll up since there is just one item!");
            }
        }
        else
        {
            UnityEngine.Debug.LogError("There are no items in the Spinner!");

        }
    }
}
