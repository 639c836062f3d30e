/*
 * Only plays its sprite animation, then destroys itself when the animation ends.
 */
using UnityEngine;

// 钥匙标记：提示带钥匙的怪物，播完即销毁
public class MonsterKeyFx : SpriteAniWorkBase
{
    protected override void EndWork()
    {
        base.EndWork();
        NGUITools.Destroy(gameObject);
    }
}
