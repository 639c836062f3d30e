using UnityEngine;

// 购买完整版面板（第 5 层起的付费墙）
public class CommonToolTipPurchase : CommonTooltipPanelBase
{
    [HideInInspector]
    public Object target;

    public void Hide()
    {
        UnShow();
    }

    public void OnBuyClick()
    {
        GoogleIAPManager manager = target as GoogleIAPManager;
        if (manager != null)
        {
            manager.Buy();
        }
    }

    public override void OnBgMaskClick()
    {
    }

    public override void OnEscapeClick()
    {
    }
}
