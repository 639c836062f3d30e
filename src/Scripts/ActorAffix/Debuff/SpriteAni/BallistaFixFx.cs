/*
 * When the missile animation ends, the ballista that aimed it is reset, if one was assigned, and
 * the missile object is destroyed.
 */
using UnityEngine;

/// <summary>
/// 弩车找准角度发射的导弹
/// </summary>
public class BallistaFixFx : SpriteAniWorkBase
{
    /// <summary>
    /// 找准的弩车对象
    /// </summary>
    [HideInInspector]
    public BallistaAuxiliary ballista = null;

    protected override void EndWork()
    {
        base.EndWork();
        if (ballista != null)
        {
            ballista.Reset();
        }

        NGUITools.Destroy(gameObject);
    }
}
