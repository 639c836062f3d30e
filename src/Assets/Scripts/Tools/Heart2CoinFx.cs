/*
 * When the animation ends, the bound blood item frees its cell and its grid position becomes
 * usable again (added only once). Coins then fly out from it, and both objects are destroyed.
 */
using UnityEngine;

// 金心：血瓶变为金币
public class Heart2CoinFx : SpriteAniWorkBase
{
    [HideInInspector]
    public BloodItem blood;

    public int coinNum = 10;

    protected override void EndWork()
    {
        base.EndWork();
        if (blood != null)
        {
            blood.RemoveOccupancy();
            if (GameData.usableGridList.IndexOf(blood.matrixPos) == -1)
            {
                GameData.usableGridList.Add(blood.matrixPos);
            }
            SkillFxManager.ShowMoneyFly(blood.transform.localPosition, coinNum, true);
            NGUITools.Destroy(blood.gameObject);
        }
        NGUITools.Destroy(gameObject);
    }
}
