/*
 * When the sprite animation ends, deals dmg as physical damage to the target if it is still alive,
 * then destroys itself.
 */
using UnityEngine;

// 神圣制裁：动画结束时对目标造成伤害
public class HolySanctionFx : SpriteAniWorkBase
{
    [HideInInspector]
    public int dmg;

    protected override void EndWork()
    {
        base.EndWork();
        if (target != null && target.state != ActorState.eDied)
        {
            target.BePhysicalAttacked(dmg, false, true);
        }
        NGUITools.Destroy(gameObject);
    }
}
