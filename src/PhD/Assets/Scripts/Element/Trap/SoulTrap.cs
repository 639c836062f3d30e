/*
 * Soul trap that picks one of two animations in Awake and, when effective, applies CurseAffix with
 * -2.
 */
using UnityEngine;

public class SoulTrap : TrapBase 
{
    protected override void Awake()
    {
        base.Awake();
        UISpriteAnimation ani = GetComponent<UISpriteAnimation>();
        if(ani != null)
        {
            // Random.Range(1, 100) yields 1 to 99. Even values (49 of them) pick soul_trap_1_ and
            // odd values (50) pick soul_trap_2_.
            int seed = Random.Range(1, 100) % 2;
            if(seed == 0)
            {
                ani.namePrefix = "soul_trap_1_";
            }
            else
            {
                ani.namePrefix = "soul_trap_2_";
            }
        }
    }

    protected override void Start()
    {
        base.Start();
        if (!IsImmune() && TrapEffective)
        {
            CurseAffix.SetEffect(-2);
            Singleton2Mono<AudioManager>.GetInstance().PlayGhostTrapSound();
        }
        else
        {
            SkillFxManager.ShowAnimalTrap(gameObject);
        }
    }
}
