/*
 * Copies the eRebirth affix onto other monsters, once per instance. SetEffect walks the available
 * monster list and, for each non-null living monster other than the owner that lacks eRebirth and
 * is not under eSheep, binds a new RebirthAffix to it and appends the shared eRebirth attribute
 * record to its affixList.
 */
using System.Collections.Generic;

/// <summary>
/// 死灰复燃扩展词缀
/// </summary>
public class RebirthExAffix : AttributeAffixBase
{
    public RebirthExAffix()
	{

	}
    protected override void SetEffect(float val)
    {
        if (!isUsed)//防止多个访问器反复执行
        {
            List<Monster> monsterList = GameData.GetAvailableMonsterList();//获取所有可用怪物
            foreach (var item in monsterList)
            {
                if (item != null && item.state != ActorState.eDied
                    && item != (Monster)owner && !item.IsHasAffix(MonsterAffixType.eRebirth)
                    && !item.IsHasDebuffState(ActorDebuffState.eSheep))
                {
                    MonsterAffixAttribute attr = GameData.GetAffixByType(MonsterAffixType.eRebirth);
                    AffixSkillBase affix = new RebirthAffix();
                    affix.SetAffixAttr(attr);
                    affix.SetOwner(item);
                    item.affixList.Add(attr);
                }
            }
            isUsed = true;
        }
    }
}
