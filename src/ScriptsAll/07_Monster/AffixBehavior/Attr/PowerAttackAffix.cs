/*
 * Raises the target monster's attack rate by affectVal and applies an armor-rate debuff of 1, then
 * reverses both at teardown. Init records the attack amount it applied in atkVal, so UnInit can
 * pass the negation of that amount, together with armor -1, through the same two-value helper.
 */
using UnityEngine;

/// <summary>
/// 猛攻词缀
/// </summary>
public class PowerAttackAffix : AttributeAffixBase
{
    protected float atkVal;//保存值
    public PowerAttackAffix(bool autoRefresh = false)
    {
        isAutoRefresh = autoRefresh;
    }
	protected void SetEffect(float atkRate,float armorRate)
    {
        if (target != null)
        {
            UnityEngine.Debug.Log(owner.actorName + " Power Attack");
            Monster targetMonster = (Monster)target;
            BaseAttribute atkAttr = new BaseAttribute();
            atkAttr.extAttr.atkRate = atkRate;
            targetMonster.AttrMaxEnhance(atkAttr, isAutoRefresh);
            BaseAttribute armorAttr = new BaseAttribute();
            armorAttr.extAttr.armorRate = armorRate;
            targetMonster.AttrMaxDebuff(armorAttr);
        }
    }
    protected override bool Init()
    {
        float value = this.affectVal;
        // Owners in eAtkCanNotBeUp get a 0 attack change, so atkVal is 0 and UnInit reverses only
        // the armor.
        if (owner.IsHasBehaviorState(ActorBehaviorState.eAtkCanNotBeUp))
        {
            value = 0;
        }
        this.atkVal = value;
        SetEffect(value, 1);
        return true;
    }
    protected override void UnInit()
    {
        SetEffect(-1 * atkVal, -1);
    }
}
