/*
 * When the target was hit, moves affectVal times the target's MaxHp, rounded up, from target to
 * owner, so 0.05 of 210 gives 11 HP each way. It skips the base AutoWork.
 */
using UnityEngine;
/// <summary>
/// 临时定义和列举的词条，没有统一的编号和使用场景，
/// 之前的词条有一套统一的编号和使用场景，用词条编号索引和使用场景索引来确定具体的词条
/// </summary>
public class SuckBloodByHitAffix : CombatAttackAffixBase
{
    public SuckBloodByHitAffix()
    {

    }
    public override bool AutoWork()
    {
        if (target.isBeHited)
        {
            int dmg = Mathf.CeilToInt(affectVal * target.MaxHp);
            owner.RestoreHp(dmg);
            target.LoseHp(dmg); 
            Debug.Log("SuckBloodByHitAffix suck blood = "+dmg);
        }
        return true;
    }
}
