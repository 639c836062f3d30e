/*
 * Prop skill that strips one target's extra damage by adding -999 to dmgExtra and marks it with
 * the attack-sunder debuff.
 */
using UnityEngine;

public class AtkSunderSkill : PropSkillBase
{
    public AtkSunderSkill()
    {
        this.isTargetActive = true;
    }

    public override bool DoWork()
    {
        base.DoWork();
        if (target != null && target.state != ActorState.eDied)
        {
            BaseAttribute BaseAttribute = new BaseAttribute();
            BaseAttribute.extAttr.dmgExtra -= 999;
            target.AttrMaxEnhance(BaseAttribute, true);
            target.AddDebuffState(ActorDebuffState.eAtkSunder, true);
            return true;
        }
        return false;
    }

    public override bool CheckSkillCanEffectMonster(Monster monster)
    {
        // A monster that already carries eAtkSunder is rejected, so the -999 is not stacked by
        // using the skill again.
        return monster != null && monster.state != ActorState.eDied && !GameData.isBossBattle &&
            monster.monsterLvlType != MonsterLevelType.eBoss && !monster.IsHasBuffState(ActorBuffState.eAllImmune) && !monster.IsHasDebuffState(ActorDebuffState.eAtkSunder);
    }
}
