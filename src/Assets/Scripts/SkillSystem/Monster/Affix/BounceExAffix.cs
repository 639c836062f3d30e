/*
 * On its first effect, gives a separate thorn-armor BounceAffix to every other living monster that
 * lacks that affix and is not a sheep, and adds the affix attribute to each such monster's list.
 * isUsed makes this spread happen only once.
 */
using UnityEngine;
using System.Collections.Generic;

public class BounceExAffix : AttributeAffixBase
{
    public BounceExAffix(bool autoRefresh = false)
    {
        isAutoRefresh = autoRefresh;
    }

    protected override void SetEffect(float val)
    {
        if (!isUsed)
        {
            List<Monster> monsterList = GameData.GetAvailableMonsterList();
            foreach (var monster in monsterList)
            {
                // Skipping the owner and any monster that already holds the affix keeps anyone
                // from getting a second copy.
                if (monster != null && monster.state != ActorState.eDied && monster != (Monster)owner
                    && !monster.IsHasAffix(MonsterAffixType.eThornArmor) && !monster.IsHasDebuffState(ActorDebuffState.eSheep))
                {
                    MonsterAffixAttribute affixAttribute = GameData.GetAffixByType(MonsterAffixType.eThornArmor);
                    AffixSkillBase prototype = new BounceAffix();
                    prototype.SetAffixAttr(affixAttribute);
                    prototype.SetOwner(monster);
                    monster.affixList.Add(affixAttribute);
                }
            }
            isUsed = true;
        }
    }
}
