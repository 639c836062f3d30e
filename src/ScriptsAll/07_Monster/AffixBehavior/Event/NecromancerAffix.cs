/*
 * Once its owner has died, strengthens each available monster and then tears itself down in the
 * same call. Each monster gains its current Hp as extra hp and, unless it is in eAtkCanNotBeUp,
 * its damage value as dmgExtra, and always gets eAtkUp and eHpUp; e.g. Hp 40 and damage 8 add 40
 * hp and 8 damage.
 */
using System.Collections.Generic;

/// <summary>
/// 死亡词缀
/// </summary>
public class NecromancerAffix : DiedAffixBase
{
    public NecromancerAffix()
    {

    }
    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }
        if (owner.state == ActorState.eDied)
        {
            List<Monster> monsters = GameData.GetAvailableMonsterList();
            foreach (var item in monsters)
            {
                SetEffect(item);
            }
            UnityEngine.Debug.Log("NecromancerAffix trigger");
            UnInit();
        }
        return true;
    }
    /// <summary>
    /// 加强怪物属性
    /// </summary>
    protected void SetEffect(Monster monster)
    {
        BaseAttribute attr = new BaseAttribute();
        attr.hp = monster.Hp;
        if (!monster.IsHasBehaviorState(ActorBehaviorState.eAtkCanNotBeUp))
        {
            attr.extAttr.dmgExtra = monster.GetDamgeVal();
        }
        //如果不能回血也是可以提高hp的
        monster.AttrMaxEnhance(attr, true);
        monster.AddBuffState(ActorBuffState.eAtkUp);
        monster.AddBuffState(ActorBuffState.eHpUp);
    }
}
