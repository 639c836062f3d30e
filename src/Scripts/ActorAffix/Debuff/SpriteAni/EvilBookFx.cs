/*
 * When the animation ends, the target is forced into the died state and the effect object is
 * destroyed.
 */
using UnityEngine;

public class EvilBookFx : SpriteAniWorkBase
{
    protected override void EndWork()
    {
        base.EndWork();
        target.ChangeState(ActorState.eDied, true);
        NGUITools.Destroy(gameObject);
    }

}
