/*
 * On Init, strips all of the current hero's armor and adds the same amount to the target as extra
 * damage. For example, armor 4 gives +4 damage, while armor 0 does nothing.
 */
using UnityEngine;

public class ArmorSuckAffix : AttributeAffixBase
{
    public ArmorSuckAffix()
    {
    }

    protected override bool Init()
    {
        Hero hero = Hero.GetCurHero();
        int armor = hero.CurArmor;
        if (armor > 0)
        {
            hero.LoseArmor(armor);
            BaseAttribute attr = new BaseAttribute();
            attr.extAttr.dmgExtra = armor;
            target.AttrMaxEnhance(attr, isAutoRefresh);
            target.AddBuffState(ActorBuffState.eAtkUp);
        }
        return true;
    }
}
