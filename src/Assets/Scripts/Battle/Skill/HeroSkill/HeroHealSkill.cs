/*
 * Heals the target once per activation in DoWork, using isUsed to skip later calls.
 */
using UnityEngine;

public class HeroHealSkill : SkillBase
{
    protected float hurtRatePlus = 0f;

    public HeroHealSkill()
    {
        isTargetActive = true;
        isTargetSelf = true;
        isClearByLevel = true;
    }

    public override bool DoWork()
    {
        if (!base.DoWork())
        {
            return false;
        }

        if (!isUsed)
        {
            // The heal is 10% of max HP plus twice the total stamina, rounded up. For example,
            // MaxHp 120 and stamina 5 give 12 + 10 = 22.
            int deltaHp = Mathf.CeilToInt(target.MaxHp * 0.1f + target.GetTotalAttrVal(AttrOperateAction.eGetAll).stamina * 2f);

            target.RestoreHp(deltaHp);

            SkillFxManager.ShowReliveFx();

            isUsed = true;
        }

        return true;
    }
}
