/*
 * When the sprite animation work ends, this adds newPropAttr to the prop UI at propIndex and then
 * destroys the effect object.
 */
using UnityEngine;

public class PropGiftFx : SpriteAniWorkBase
{
    [HideInInspector]
    public int propIndex;
    [HideInInspector]
    public PropAttribute newPropAttr;

    protected override void EndWork()
    {
        base.EndWork();
        PropUIManager.AddPropAtIndex(newPropAttr, propIndex, 0);
        NGUITools.Destroy(gameObject);
    }
}
