/*
 * Spreads the special-attack affix to other monsters on the first SetEffect call. Each monster in
 * the available list that is living, is not the owner, lacks that affix and is not turned into a
 * sheep gets its own SpecialAttackAffix, and the affix attribute is recorded in that monster's
 * affixList.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpecialAttackExAffix : AttributeAffixBase
{
    public SpecialAttackExAffix()
    {
    }    

    protected override void SetEffect(float val)
    {
        // isUsed makes every later call do nothing, so monsters that join the list afterwards do
        // not receive the affix.
        if (!isUsed)
        {
            List<Monster> monsterList = GameData.GetAvailableMonsterList();
            foreach (Monster monster in monsterList)
            {
                if (monster != null && monster.state != ActorState.eDied && monster != (Monster)owner && !monster.IsHasAffix(MonsterAffixType.eSpecialAttack) && !monster.IsHasDebuffState(ActorDebuffState.eSheep))
                {
                    MonsterAffixAttribute attr = GameData.GetAffixByType(MonsterAffixType.eSpecialAttack);
                    AffixSkillBase skill = new SpecialAttackAffix();
                    skill.SetAffixAttr(attr);
                    skill.SetOwner(monster);
                    monster.affixList.Add(attr);
                }
            }
            isUsed = true;
        }
    }
}
