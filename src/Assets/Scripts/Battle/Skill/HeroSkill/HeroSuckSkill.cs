/*
 * Gives the owner a life-steal effect: the first DoWork call sets the eHitCall state, marks the
 * skill used and switches on the eSuckAttack buff, and later calls heal the owner while it is in
 * combat. EndWork undoes all of it.
 */
using UnityEngine;

public class HeroSuckSkill : SkillBase
{
    /// <summary>
    /// Static, so it is shared by every instance, and any instance's EndWork clears it.
    /// </summary>
    public static bool isInSuckSkill = false;

    public HeroSuckSkill()
    {
        isTargetActive = true;
        isTargetSelf = true;
        isClearByLevel = true;

        buffType = BuffType.eBuff;
    }

    protected override bool Init()
    {
        if (!base.Init())
        {
            return false;
        }

        // Runs the first DoWork as soon as Init succeeds.
        DoWork();

        return true;
    }

    public override bool DoWork()
    {
        if (!base.DoWork())
        {
            return false;
        }

        //添加吸血效果
        owner.AddBuffState(ActorBuffState.eHitCall);

        if (isUsed)
        {
            // The heal equals the owner's final main-hand damage; a result of zero or less heals
            // nothing.
            int deltaHp = owner.GetFinalDmg(EquipSlot.eMainHand);
            if (deltaHp > 0)
            {
                //1.如果有怪物攻击，怪物时间结束才恢复
                if (owner.beAttackActor != null || owner.attackActor != null)
                {
                    owner.RestoreHp(deltaHp);
                }
            }
        }
        else
        {
            isUsed = true;
            isInSuckSkill = true;
            BuffManagerBase.GetInstance().setBuff(ActorBuffState.eSuckAttack, 1);
        }

        return true;
    }

    public override void EndWork()
    {
        isInSuckSkill = false;
        //移除吸血效果
        owner.RemoveBuffState(ActorBuffState.eHitCall);
        BuffManagerBase.GetInstance().setBuff(ActorBuffState.eSuckAttack, 0);
        // Clearing isUsed sends the next DoWork back through the setup branch.
        isUsed = false;
    }
}
