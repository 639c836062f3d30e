/*
 * Hands the suck-blood affix to other monsters on the first SetEffect call. For each living
 * monster other than the owner that lacks the affix and is not a sheep, it builds a
 * SuckBloodAffix, sets its attribute and owner, and adds the attribute to that monster's
 * affixList.
 */
using UnityEngine;
using System.Collections.Generic;

public class SuckBloodExAffix : AttributeAffixBase
{
    public SuckBloodExAffix()
    {
    }

    protected override void SetEffect(float val)
    {
        // The guard limits the spread to the first call; later calls leave the monster list
        // untouched.
        if (!isUsed)
        {
            List<Monster> monsterList = GameData.GetAvailableMonsterList();
            foreach (Monster monster in monsterList)
            {
                if (monster != null && monster.state != ActorState.eDied && monster != (Monster)owner && !monster.IsHasAffix(MonsterAffixType.eSuckBlood) && !monster.IsHasDebuffState(ActorDebuffState.eSheep))
                {
                    MonsterAffixAttribute attr = GameData.GetAffixByType(MonsterAffixType.eSuckBlood);
                    AffixSkillBase skill = new SuckBloodAffix();
                    skill.SetAffixAttr(attr);
                    skill.SetOwner(monster);
                    monster.affixList.Add(attr);
                }
            }
            isUsed = true;
        }
    }
}
