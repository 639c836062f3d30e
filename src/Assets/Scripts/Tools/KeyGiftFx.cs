/*
 * At animation end, a living monster target is flagged as carrying a key and set to dead, then the
 * effect destroys itself.
 */
using UnityEngine;

// 钥匙礼物：把怪物变成一把钥匙
public class KeyGiftFx : SpriteAniWorkBase
{
    protected override void EndWork()
    {
        base.EndWork();
        Monster monster = target as Monster;
        if (monster != null && monster.state != ActorState.eDied)
        {
            monster.isHasKey = true;
            monster.ChangeState(ActorState.eDied, true);
        }
        NGUITools.Destroy(gameObject);
    }
}
