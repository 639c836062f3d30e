/*
 * After an attack, restores 1 magic to the owner if the target is dead, CommonUtils.CheckRate(1)
 * passes and the monster drops magic.
 */
using UnityEngine;

public class HeroManaRestoreSkill : CombatAttackAffixBase
{
    public HeroManaRestoreSkill()
    {

    }

    public override bool AutoWork()
    {
        if (target != null)
        {
            if (target.state == ActorState.eDied)
            {
                if (CommonUtils.CheckRate(1))
                {
                    // The cast requires every target of this affix to be a Monster.
                    Monster monster = (Monster)target;
                    if (monster.IsDropMagic)
                    {
                        owner.RestoreMagic(1);
                    }
                }
            }
        }

        Debug.Log("HeroManaRestoreSkill trigger!");
        
        return true;
    }
}
