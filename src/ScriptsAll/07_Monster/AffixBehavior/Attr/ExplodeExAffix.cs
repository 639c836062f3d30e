/*
 * Copies the eExplode affix onto other monsters, once per instance. SetEffect walks the available
 * monster list and, for each non-null living monster other than the owner that lacks eExplode and
 * is not under eSheep, binds a new ExplodeAffix to it and appends the shared eExplode attribute
 * record to its affixList.
 */
using System.Collections.Generic;

/// <summary>
/// 爆炸扩张词缀
/// </summary>
public class ExplodeExAffix : AttributeAffixBase
{
    public ExplodeExAffix()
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
                    && item != (Monster)owner && !item.IsHasAffix(MonsterAffixType.eExplode)
                    && !item.IsHasDebuffState(ActorDebuffState.eSheep))
                {
                    MonsterAffixAttribute attr = GameData.GetAffixByType(MonsterAffixType.eExplode);
                    AffixSkillBase affix = new ExplodeAffix();
                    affix.SetAffixAttr(attr);
                    affix.SetOwner(item);
                    item.affixList.Add(attr);
                }
            }
            isUsed = true;
        }
    }
}
