/*
 * Each DoWork gives the owner an armor-rate bonus of 3% per opened grid and restores 3 HP per
 * opened grid. armorRate holds the bonus currently applied. Each recalculation first subtracts the
 * old bonus through SetEffect with a negative rate, then adds the new one, and EndWork subtracts
 * it at the end.
 */
using UnityEngine;

public class HeroLifeGuardSkill : SkillBase
{
    //护甲加成百分比
    protected float armorRate = 0f;

    public HeroLifeGuardSkill()
    {
        isTargetActive = true;
        isTargetSelf = true;
        isClearByLevel = true;

        buffType = BuffType.eBuff;
    }

    protected override bool Init()
    {
        if (isUsed)
        {
            SetEffect(-1f * armorRate);
        }
        else
        {
            //设置被动技能BUFF
            BuffManagerBase.GetInstance().setBuff(ActorBuffState.eLifeGuard, 1);
        }

        return base.Init();
    }

    public override bool DoWork()
    {
        if (!base.DoWork())
        {
            return false;
        }

        if (isUsed)
        {
            SetEffect(-1f * armorRate);
        }
        else
        {
            isUsed = true;
        }

        overlapCount = GameData.openedGridList.Count;
        // For example, 10 opened grids give an armorRate of 0.3 and restore 30 HP.
        armorRate = 0.03f * (float)overlapCount;

        SetEffect(armorRate);

        int deltaHp = 3 * GameData.openedGridList.Count;
        owner.RestoreHp(deltaHp);

        Debug.Log("LifeGuard restore hp =>" + deltaHp);

        return true;
    }

    public override void EndWork()
    {
        //设置被动技能BUFF
        BuffManagerBase.GetInstance().setBuff(ActorBuffState.eLifeGuard, 0);
        if (isUsed)
        {
            SetEffect(-1f * armorRate);
        }
    }

    /// <summary>
    /// 增加护甲
    /// </summary>
    protected void SetEffect(float rate)
    {
        //1.英雄增加正向护甲
        BaseAttribute tempAttr = new BaseAttribute();
        tempAttr.extAttr.armorRate = rate;

        // Passing the negated rate is how this class removes a bonus it added earlier.
        owner.AttrMaxEnhance(tempAttr, true);
    }
}
