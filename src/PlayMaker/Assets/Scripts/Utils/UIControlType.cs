/// <summary>
/// 操作方式 (PlayerPrefs "UIControlType" holds the int, default eMouse)
/// </summary>
public enum UIControlType
{
    eMouse = 0,

    eMouseKeyboard,

    eJoyStick,

    GuestureControl,
}
