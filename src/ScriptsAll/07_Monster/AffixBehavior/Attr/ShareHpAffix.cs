/*
 * Keeps a monster that shares Hp from being hurt while some available monster does not share Hp.
 * Binding also binds an inner ShareHpExAffix to the same actor, flags the monster isShareHp and
 * calls Resume, which runs the first check. AutoWork repeats that check while the affix is used
 * and not suspended. Suspend and UnInit strip both hurt-related states.
 */
using System.Collections.Generic;

/// <summary>
/// 共享生命词缀
/// </summary>
public class ShareHpAffix : EventAffixBase
{
    protected ShareHpExAffix shareHp;
    public ShareHpAffix()
    {
        shareHp = new ShareHpExAffix();
        isClearByLevel = true;
    }
    public override void SetOwner(Actor actor)
    {
        base.SetOwner(actor);
        shareHp.SetAffixAttr(attr);
        shareHp.SetOwner(actor);
        ((MonsterBase)actor).isShareHp = true;
        Resume();
    }
    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }
        if (isUsed && !isSuspend)
        {
            CheckWork();
        }
        return true;
    }
    /// <summary>
    /// 检查值、属性可用怪物并且进行赋值操作
    /// </summary>
    protected void CheckWork()
    {
        int shareMonsterCount = 0;
        List<Monster> monsters = GameData.GetAvailableMonsterList();
        foreach (var item in monsters)
        {
            if (item.isShareHp)
            {
                shareMonsterCount++;
            }
        }
        // e.g. 4 available monsters with 3 sharing leaves 1, so the owner gains eCanNotBeHurted; 3
        // of 3 sharing leaves 0 and both states are cleared. Having eForceBeHurted also clears
        // them, and that state is itself removed in the process.
        if (monsters.Count - shareMonsterCount <= 0 || owner.IsHasDebuffState(ActorDebuffState.eForceBeHurted))
        {
            owner.RemoveDebuffState(ActorDebuffState.eForceBeHurted);
            owner.RemoveBehaviorState(ActorBehaviorState.eCanNotBeHurted);
        }
        else
        {
            owner.AddBehavoirState(ActorBehaviorState.eCanNotBeHurted);
        }
    }
    /// <summary>
    /// 恢复当前词缀
    /// </summary>
    public override void Resume()
    {
        base.Resume();
        CheckWork();
        isUsed = true;
    }
    /// <summary>
    /// 悬浮当前词缀
    /// </summary>
    public override void Suspend()
    {
        base.Suspend();
        owner.RemoveDebuffState(ActorDebuffState.eForceBeHurted);
        owner.RemoveBehaviorState(ActorBehaviorState.eCanNotBeHurted);
    }
    protected override void UnInit()
    {
        Suspend();
        base.UnInit();
    }
}
