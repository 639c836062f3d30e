/*
 * Falling-rock trap: when effective it deals 2 to 5 physical damage, and it always shows a random
 * rock sprite raised 10 units.
 */
using UnityEngine;

public class RockTrap : TrapBase 
{
    public MutiSpriteAnimation spriteAni;

    public RockTrap()
    {
        // Makes TrapBase.Start reveal only the mask cell through UpdateGridsEx.
        isUpdateGrid = false;
    }

    protected override void Start()
    {
        base.Start();
        if (!IsImmune() && TrapEffective)
        {
            Hero.GetCurHero().BePhysicalAttacked(Random.Range(2, 6), false, true);
            Singleton2Mono<AudioManager>.GetInstance().PlayFallStone();
        }
        else
        {
            SkillFxManager.ShowAnimalTrap(gameObject);
        }
        int randomSpriteIdx = Random.Range(0, 2);
        spriteAni.PlayAtSheetIndex(randomSpriteIdx);
        transform.localPosition += new Vector3(0, 10, 0);
    }
}
