/*
 * A prop skill that weakens every eligible monster on the board at once. CheckIsTrigger refuses
 * during a boss battle and when no monster is available. DoWork then gives each living, non-boss,
 * non-immune monster four things: an attack-down debuff, a -0.5 attack rate change, a cleared
 * domain effect and a curse marker.
 */
using System.Collections.Generic;
using UnityEngine;

public class AllMonsterAtkDownSkill : PropSkillBase
{
    public AllMonsterAtkDownSkill()
    {
        this.isTargetAll = true;
    }

    public override bool CheckIsTrigger(ref string tips)
    {
        if (!base.CheckIsTrigger(ref tips))
        {
            return false;
        }
        // A boss battle fails without setting a tip, so tips keeps whatever the base check left in
        // it.
        if ( GameData.isBossBattle)
        {
            return false;
        }
        if (GameData.GetAvailableMonsterList().Count <= 0)
        {
            tips = Localization.Get("ppc_no_available_monster");
            return false;
        }
        return true;
    }

    public override bool DoWork()
    {
        base.DoWork();
        // One attribute object is reused for every monster in the loop, and each one gets the same
        // -0.5 atkRate.
        BaseAttribute BaseAttribute = new BaseAttribute();
        BaseAttribute.extAttr.atkRate = -0.5f;
        List<Monster> monsterList = GameData.GetAvailableMonsterList();
        for (int i = 0; i < monsterList.Count; ++i)
        {
            Monster monster = monsterList[i];
            if (monster != null && monster.state != ActorState.eDied && 
                monster.monsterLvlType != MonsterLevelType.eBoss && !monster.IsHasBuffState(ActorBuffState.eAllImmune))
            {
                monster.AddDebuffState(ActorDebuffState.eAtkDown, true);
                monster.AttrMaxEnhance(BaseAttribute, true);
                monster.SetDomainEffect(false);
                SkillFxManager.ShowCurseHead(monster.transform.localPosition);
            }
        }
        return true;
    }
}
