/*
 * When the animation ends, the target is forced into the died state and mana is given from it at
 * its position, then the effect object is destroyed.
 */
using UnityEngine;

public class CrystalEyeFx : SpriteAniWorkBase
{
    protected override void EndWork()
    {
        base.EndWork();

        if (target != null)
        {
            target.ChangeState(ActorState.eDied, true);

            MonsterBase.GiveMana(target as Monster, target.transform);
        }
        NGUITools.Destroy( gameObject );
    }
}
