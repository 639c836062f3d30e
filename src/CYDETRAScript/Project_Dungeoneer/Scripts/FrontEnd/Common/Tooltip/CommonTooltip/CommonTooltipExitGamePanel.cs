/*
 * Confirm calls Stash(true) on the current hero only when one exists, is not dead and the level is
 * 1 or higher, then closes the panel and quits the application; cancel only closes it.
 */
using UnityEngine;

// 退出游戏确认：确认时保存进行中的游戏并退出
public class CommonTooltipExitGamePanel : CommonTooltipPanelBase
{
    [HideInInspector]
    public Object target;

    public void OnConfirmClick()
    {
        Hero hero = Hero.GetCurHero();
        if (hero != null && hero.state != ActorState.eDied && GameData.GetCurrentLevel() >= 1)
        {
            hero.Stash(true);
        }
        UnShow();
        Application.Quit();
    }

    public void OnCancelClick()
    {
        UnShow();
    }
}
