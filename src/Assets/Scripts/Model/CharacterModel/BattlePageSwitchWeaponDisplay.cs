/*
 * Shows the main-hand weapon's sprite in the icon, or hides the icon when no main-hand item is
 * passed.
 */
using UnityEngine;

// 战斗界面上的当前主手武器图标（切换武器时刷新）
public class BattlePageSwitchWeaponDisplay : MonoBehaviour
{
    public UISprite icon;

    public void Show(EquipAttribute mainHand)
    {
        icon.gameObject.SetActive(mainHand != null);
        if (mainHand != null)
        {
            icon.spriteName = mainHand.spriteName;
        }
    }
}
