/*
 * When the sprite animation ends, one victim takes the owner's final damage, then the effect
 * object is destroyed. The damage is magic of the owner's magicType when the owner uses
 * eMagicAttack, and physical otherwise. isHero makes the current hero the victim; otherwise target
 * is used as a Monster.
 */
using UnityEngine;

/// <summary>
/// 攻击全场的特效
/// </summary>
public class AtkAllFx : SpriteAniWorkBase
{
    /// <summary>
    /// 是否为主角
    /// </summary>
    [HideInInspector]
    public bool isHero = false;

	protected override void EndWork()
	{
		base.EndWork();

        // No damage is dealt when target or owner is null, but the object is still destroyed
        // below.
        if (target != null && owner != null)
        {
            // The hit goes to Hero.GetCurHero() rather than to target, but target must still be
            // non-null to reach this branch.
            if (isHero)
            {
                if (owner.attackMode == AttackMode.eMagicAttack)
                {
                    Hero.GetCurHero().BeForceMagicalAttacked(owner.GetFinalDmg(), owner.magicType);
                }
                else
                {
                    Hero.GetCurHero().BeForcePhysicalAttacked(owner.GetFinalDmg());
                }
            }
            else
            {
                Monster tempTarget = target as Monster;
                if (owner.attackMode == AttackMode.eMagicAttack)
                {
                    tempTarget.BeForceMagicalAttacked(owner.GetFinalDmg(), owner.magicType);
                }
                else
                {
                    tempTarget.BeForcePhysicalAttacked(owner.GetFinalDmg());
                }
            }
        }
        
        NGUITools.Destroy(gameObject);
	}
}
