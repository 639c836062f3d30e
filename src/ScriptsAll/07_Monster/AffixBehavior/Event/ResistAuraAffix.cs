/*
 * Raises the resist rate, by affectVal, of each living available monster while any instance of
 * this aura is active. Instances share a static refCount and a list of buffed monsters. Resume
 * turns on the owner's domain effect, buffs the current monsters and counts itself, and AutoWork
 * buffs monsters that join later while the aura is active. When Suspend drops the count to zero,
 * each recorded monster receives the negated rate and the shared list and count are cleared.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 抗性光环词缀
/// </summary>
public class ResistAuraAffix : EventAffixBase
{
    public static int refCount = 0;//引用计数
    /// <summary>
    /// Lets CheckMonsters skip monsters that any instance buffed earlier, so no monster is buffed
    /// twice.
    /// </summary>
    protected static List<Monster> monsterList = new List<Monster>();
    public ResistAuraAffix()
    {
        isTargetSelf = true;
        isClearByLevel = true;
    }
    public override void SetOwner(Actor actor)
    {
        base.SetOwner(actor);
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
            CheckMonsters();
        }
        return true;
    }
    /// <summary>
    /// 恢复当前词缀
    /// </summary>
    public override void Resume()
    {
        base.Resume();
        HelpBehavior.SetMonsterDomainEffect((Monster)owner, true);
        CheckMonsters();
        refCount++;
        isUsed = true;
    }
    /// <summary>
    /// 悬浮当前词缀
    /// </summary>
    public override void Suspend()
    {
        base.Suspend();
        HelpBehavior.SetMonsterDomainEffect((Monster)owner, false);
        refCount--;
        if (refCount <= 0)//所有的光环都消失了，还原buff存在的怪物
        {
            for (int i = 0; i < monsterList.Count; i++)
            {
                Monster monster = monsterList[i];
                if (monster != null)
                {
                    // Uses the affectVal of the last instance to suspend, e.g. 0.25 is reversed
                    // with -0.25.
                    SetEffect(monster, -1 * affectVal);
                }
            }
            Reset();
        }
        isUsed = false;
    }
    /// <summary>
    /// 检查可用使用对象
    /// </summary>
    protected void CheckMonsters()
    {
        List<Monster> allMonsters = GameData.GetAvailableMonsterList();
        for (int i = 0; i < allMonsters.Count; i++)
        {
            Monster monster = allMonsters[i];
            if (monster != null && monster.state != ActorState.eDied
                && monsterList.IndexOf(monster) == -1)
            {
                SetEffect(monster, affectVal);
                monsterList.Add(monster);
            }
        }
    }
    protected override void UnInit()
    {
        if (isUsed) Suspend();
        base.UnInit();
    }
    /// <summary>
    /// 设置光环影响
    /// </summary>
    protected void SetEffect(Monster monster, float rate)
    {
        BaseAttribute attr = new BaseAttribute();
        attr.extAttr.resistRate = rate;
        monster.AttrMaxEnhance(attr, true);
    }
    /// <summary>
    /// Public and static, so the shared list and count can be cleared without an instance.
    /// </summary>
    public static void Reset()
    {
        monsterList.Clear();
        refCount = 0;
    }
}
