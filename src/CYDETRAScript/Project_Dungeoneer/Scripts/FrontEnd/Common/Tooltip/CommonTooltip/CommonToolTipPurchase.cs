/*
 * Sells the full version. The buy handler first asks the store to purchase the full-version
 * product. It then calls Buy on the Google IAP manager held in target, but only when the store
 * reports the product as bought. Background and Escape clicks do nothing here.
 */
using UnityEngine;

// 购买完整版面板（第 5 层起的付费墙）
public class CommonToolTipPurchase : CommonTooltipPanelBase
{
    public const string FULLVERSION = "RSK.FULLVERSION";

    [HideInInspector]
    public Object target;

    public void Hide()
    {
        UnShow();
    }

    public void OnBuyClick()
    {
        // A target that is not a GoogleIAPManager makes the click do nothing.
        GoogleIAPManager manager = target as GoogleIAPManager;
        if (manager != null)
        {
            // 先经商店付款，付款成功才解锁
            Singleton2Mono<SteamWork>.GetInstance().Purchase(FULLVERSION);
            if (UM_InAppPurchaseManager.Client.IsProductPurchased(FULLVERSION))
            {
                manager.Buy();
            }
        }
    }

    public override void OnBgMaskClick()
    {
    }

    public override void OnEscapeClick()
    {
    }
}
