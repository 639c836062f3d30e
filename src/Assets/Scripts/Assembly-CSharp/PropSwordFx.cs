/*
 * When its sprite animation ends, this deals physical damage equal to the monster's current Hp, if
 * the monster still exists, then destroys itself.
 */
using UnityEngine;

public class PropSwordFx : SpriteAniWorkBase
{
    [HideInInspector]
    public Monster monster;

    protected override void EndWork()
    {
        base.EndWork();
        if (monster)
        {
            monster.BeForcePhysicalAttacked(monster.Hp, false, false);
        }
        NGUITools.Destroy(gameObject);
    }

  
}
