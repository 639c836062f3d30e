/*
 * On arrival, heals the current hero by BloodItem.GetVal() only when restore is set; the object is
 * always destroyed.
 */
using UnityEngine;

// 血瓶飞向主角时回血；飞向锁血怪物时无效
public class HpFlyFx : PositionFxBase
{
    [HideInInspector]
    public bool restore;

    protected override void EndWork()
    {
        base.EndWork();
        Hero hero = Hero.GetCurHero();
        if (restore && hero != null)
        {
            hero.RestoreHp(BloodItem.GetVal());
        }
        NGUITools.Destroy(gameObject);
    }
}
