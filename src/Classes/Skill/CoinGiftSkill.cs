/*
 * Prop skill that plays a treasure-box effect on a living monster target. A target that is not a
 * Monster makes DoWork return false. CheckSkillCanEffectMonster excludes bosses, elites, immune
 * monsters and boss battles.
 */
using UnityEngine;

public class CoinGiftSkill : PropSkillBase
{
    public CoinGiftSkill()
    {
        this.isTargetActive = false;
    }

    public override bool DoWork()
    {
        base.DoWork();
        Monster monster = target as Monster;
        if (monster != null && monster.state != ActorState.eDied)
        {
            SkillFxManager.ShowTheTreasureBoxFx1(monster);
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
