/*
 * Spike trap that deals 1 to 3 physical damage to the hero when effective; integer Random.Range
 * excludes 4.
 */
using UnityEngine;

public class SpikeTrap : TrapBase 
{
    protected override void Start()
    {
        base.Start();
        if (!IsImmune() && TrapEffective)
        {
            Hero.GetCurHero().BePhysicalAttacked(Random.Range(1, 4), false, true);
            Singleton2Mono<AudioManager>.GetInstance().PlayTrapSound();
        }
        else
        {
            SkillFxManager.ShowAnimalTrap(gameObject);
        }        
    }
}
