/*
 * While enabled, registers this panel with the joystick controller at backpack priority, and
 * unregisters it when disabled. Pressing B while registered closes the backpack through
 * BackpackInit.Instance.
 */
using UnityEngine;

public class BackpackPersonalPanel : MonoBehaviour, IJoyStickPanel
{
    public void OnEnable()
    {
        GameControl.GetInstance().RegistPanel(this, JoyStickPanelPriority.eBackpack);
    }

    public void OnDisable()
    {
        GameControl.GetInstance().UnRegistPanel(this);
    }

    public void ProcessJoyStickInput()
    {
        var joyStickControl = GameControl.GetInstance();
        // close panel when press "B" button
        if (joyStickControl.GetButtonDown(JoyStickControl.B) != 0)
        {
            BackpackInit.Instance.Close();
            return;
        }
    }
}
