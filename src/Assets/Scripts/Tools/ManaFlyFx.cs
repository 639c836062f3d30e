/*
 * On arrival, restores mp magic to the current hero only when isAddMp is set; the object is always
 * destroyed.
 */
using UnityEngine;

// 魔力飞向主角时回魔；飞向锁魔怪物时无效
public class ManaFlyFx : PositionFxBase
{
    [HideInInspector]
    public bool isAddMp;

    public int mp = 1;

    protected override void EndWork()
    {
        base.EndWork();
        Hero hero = Hero.GetCurHero();
        if (isAddMp && hero != null)
        {
            hero.RestoreMagic(mp);
        }
        NGUITools.Destroy(gameObject);
    }
}
