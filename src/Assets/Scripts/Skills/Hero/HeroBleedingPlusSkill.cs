/*
 * Lowers the damage of every visible monster that lacks eAllImmune by the number of block grids
 * plus one, and marks those monsters with attack-down. The reduction is kept in step as the block
 * count changes. hurtExtraPlus holds the reduction currently applied, and CalculateWork moves all
 * monsters from the old value to the new one. monsterList records which monsters already carry the
 * reduction, so newcomers first receive the old value. EndWork brings everything up to date and
 * then adds the full amount back.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class HeroBleedingPlusSkill : SkillBase
{
    protected int hurtExtraPlus;
    protected List<Monster> monsterList = new List<Monster>();

    public HeroBleedingPlusSkill()
    {
        isTargetActive = true;
        isTargetSelf = true;
        isClearByLevel = true;
    }

    protected override bool Init()
    {
        // The sound plays before base.Init, so it is heard even when Init returns false.
        Singleton2Mono<AudioManager>.GetInstance().PlayHuh();
        if (!base.Init())
        {
            return false;
        }
        DoWork();
        return true;
    }

    public override bool DoWork()
    {
        if (!base.DoWork())
        {
            return false;
        }

        if (!isUsed)
        {
            isUsed = true;
        }

        CalculateWork();
        BuffManagerBase.GetInstance().setBuff(ActorBuffState.eBleedingPlus, 1);
        return true;
    }

    protected void CalculateWork()
    {
        // E.g. 4 block grids give final 5; with hurtExtraPlus 2, delta is −3, taking each monster
        // from −2 to −5.
        overlapCount = GridWork.GetBlockGridCount();
        int final = overlapCount + 1;
        int delta = 0;
        for (int i = 0; i < GameData.visiableMonsterList.Count; i++)
        {
            var item = (Monster)GameData.visiableMonsterList[i];
            if (item != null && !item.IsHasBuffState(ActorBuffState.eAllImmune))
            {
                if (monsterList.IndexOf(item) == -1)
                {
                    // A newcomer first gets −hurtExtraPlus, so the shared delta below brings it to
                    // −final like the others.
                    SetEffectEx(item, -1 * hurtExtraPlus);
                    monsterList.Add(item);
                }

                // If no visible monster qualifies, delta stays 0 and only hurtExtraPlus is
                // updated.
                delta = hurtExtraPlus - final;
            }
        }
        SetEffect(delta);
        hurtExtraPlus = final;
    }

    public override void EndWork()
    {
        if (isUsed)
        {
            CalculateWork();
            SetEffect(hurtExtraPlus);
            hurtExtraPlus = 0;
            BuffManagerBase.GetInstance().setBuff(ActorBuffState.eBleedingPlus, 0);
        }
    }

    protected void SetEffect(int deltaPlus)
    {
        for (int i = 0; i < GameData.visiableMonsterList.Count; i++)
        {
            var item = (Monster)GameData.visiableMonsterList[i];
            if (item != null && !item.IsHasBuffState(ActorBuffState.eAllImmune))
            {
                var attr = new BaseAttribute();
                attr.extAttr.dmgExtra = deltaPlus;
                item.AttrMaxEnhance(attr, true);

                // A value equal to hurtExtraPlus, as EndWork passes, lifts the debuff; any other
                // value adds it.
                if (deltaPlus == hurtExtraPlus)
                {
                    item.RemoveDebuffState(ActorDebuffState.eAtkDown);
                }
                else
                {
                    item.AddDebuffState(ActorDebuffState.eAtkDown, true);
                }
            }
        }
    }

    protected void SetEffectEx(Monster monster, int deltaPlus)
    {
        var attr = new BaseAttribute();
        attr.extAttr.dmgExtra = deltaPlus;
        monster.AttrMaxEnhance(attr, true);
        monster.AddDebuffState(ActorDebuffState.eAtkDown, true);
    }
}
