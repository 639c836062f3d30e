/*
 * At the end, a living monster target gets a negative damage bonus of half its damage, rounded
 * down: 7 gives −3, and 1 gives none.
 */
using UnityEngine;

// 恐惧头盔：受惊吓的怪物攻击力减半，播完销毁
public class HelmetFx : MonsterBeAttackFxBase
{
    protected override void EndWork()
    {
        Monster monster = target as Monster;
        if (monster != null && monster.state != ActorState.eDied)
        {
            int dmg = Mathf.FloorToInt(monster.GetDamgeVal() / 2f);
            if (dmg > 0)
            {
                BaseAttribute bAttr = new BaseAttribute();
                bAttr.extAttr.dmgExtra = -1 * dmg;
                monster.AttrMaxEnhance(bAttr, true);
            }
        }
        base.EndWork();
    }
}
