/*
 * Prop skill that, given a living target, plays an attack-all effect from that target toward every
 * other living ordinary monster and finally toward the hero. CheckSkillCanEffectMonster accepts
 * only living, non-boss, non-elite, non-immune monsters outside boss battles.
 */
using System.Collections.Generic;
using UnityEngine;

public class AtkAllSkill : PropSkillBase
{
    public AtkAllSkill()
    {
        this.isTargetActive = true;
    }

    public override bool DoWork()
    {
        base.DoWork();
        if (target != null && target.state != ActorState.eDied)
        {
            // Bosses and elites are skipped here too, and the target is excluded so it only
            // appears as the effect source.
            List<Monster> monsterList = GameData.GetAvailableMonsterList();
            for (int i = 0; i < monsterList.Count; ++i)
            {
                Monster monster = monsterList[i];
                if (monster != null && monster != target && monster.state != ActorState.eDied &&
                    monster.monsterLvlType != MonsterLevelType.eBoss && monster.monsterLvlType != MonsterLevelType.eElite)
                {
                    SkillFxManager.ShowAtkAllFx(target, monster, false);
                }
            }
            // The last call points the effect at the hero and passes true, unlike the per-monster
            // calls.
            SkillFxManager.ShowAtkAllFx(target, Hero.GetCurHero(), true);
            return true;
        }
        return false;
    }

    public override bool CheckSkillCanEffectMonster(Monster monster)
    {
        return monster != null && monster.state != ActorState.eDied && !GameData.isBossBattle &&
            monster.monsterLvlType != MonsterLevelType.eBoss && monster.monsterLvlType != MonsterLevelType.eElite && !monster.IsHasBuffState(ActorBuffState.eAllImmune);
    }
}
