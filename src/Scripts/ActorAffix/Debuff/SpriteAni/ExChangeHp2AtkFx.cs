/*
 * When the animation ends, the target's HP and damage values are swapped. Example: HP 30 and
 * damage 10 give dif 20, so the target loses 20 HP and gets dmgExtra +20. A negative dif restores
 * HP and lowers damage by the same amount.
 */
using UnityEngine;

public class ExChangeHp2AtkFx : SpriteAniWorkBase
{
    protected override void EndWork()
    {
        base.EndWork();

        int atk = target.GetFinalDmg();
        int hp = target.Hp;

        int dif = hp - atk;
        if (dif < 0)
        {
            target.RestoreHp(-dif);
        }
        else if(dif > 0)
        {
            target.LoseHpEx(dif);
        }

        BaseAttribute enhance = new BaseAttribute();
        enhance.extAttr.dmgExtra = dif;
        target.AttrMaxEnhance(enhance);

        NGUITools.Destroy(gameObject);
    }
}
