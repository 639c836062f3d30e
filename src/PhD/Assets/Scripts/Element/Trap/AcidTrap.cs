/*
 * Acid trap: unless the hero is immune or the trap is disabled, it applies EtchAffix with 2 and
 * plays its sound; otherwise it shows the animal-trap effect.
 */
using UnityEngine;

public class AcidTrap : TrapBase 
{
    protected override void Start()
    {
        base.Start();
        if (!IsImmune() && TrapEffective)
        {
            EtchAffix.SetEffect(2);
            Singleton2Mono<AudioManager>.GetInstance().PlayAcidPoolAppear();
        }
        else
        {
            SkillFxManager.ShowAnimalTrap(gameObject);
        }
    }
}
