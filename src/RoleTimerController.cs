/*
 * Shows and edits the per-role time on GameData one second at a time. Each change is saved through
 * PlayerPrefsManager and shown as, for example, "15 sec.".
 */
using UnityEngine;

public class RoleTimerController : MonoBehaviour
{
    public GameData _data;
    public UILabel _label;

    // Use this for initialization
    void Start()
    {
        _data = GameObject.FindGameObjectWithTag("GameData").GetComponent<GameData>();
        _label.text = _data.roleTime + " sec.";
        DontDestroyOnLoad(_data.gameObject);
        
    }
    public void OnRoleTimeIncrease()
    {
        _data.roleTime++;
        PlayerPrefsManager.saveRoleTimer(_data.roleTime);
        _label.text = _data.roleTime + " sec.";
    }
    public void OnRoleTimeDecrease()
    {
        // Decreasing stops at zero, so roleTime never goes negative from here.
        if (_data.roleTime > 0)
        {
            _data.roleTime--;
            PlayerPrefsManager.saveRoleTimer(_data.roleTime);
            _label.text = _data.roleTime + " sec.";
        }
    }
}
