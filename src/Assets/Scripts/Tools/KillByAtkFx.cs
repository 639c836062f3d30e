/*
 * At animation end, sets a still-living target to dead, then destroys the effect object.
 */
using UnityEngine;

// 以攻处决：杀死目标
public class KillByAtkFx : SpriteAniWorkBase
{
    protected override void EndWork()
    {
        base.EndWork();
        if (target != null && target.state != ActorState.eDied)
        {
            target.ChangeState(ActorState.eDied, true);
        }
        NGUITools.Destroy(gameObject);
    }
}
