/*
 * Clicking a buff or debuff icon stores that icon in the static currentClick before opening the
 * hero status panel.
 */
using UnityEngine;

// 战斗界面上的增益/减益图标：点击后打开角色状态面板并选中该项
public class BuffDebuffIconMono : MonoBehaviour
{
    public static BuffDebuffIconMono currentClick;

    public bool isDebuff;
    public ActorBuffState buffType;
    public ActorDebuffState debuffType;

    public void OnClick()
    {
        currentClick = this;
        CommonTooltip.Instance.ShowHeroStatus(true);
    }
}
