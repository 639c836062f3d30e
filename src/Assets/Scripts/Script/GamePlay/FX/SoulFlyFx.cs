/*
 * When the position effect ends, adds soul to the magic bottle display unless restore is false,
 * then destroys the effect's object.
 */
using UnityEngine;

public class SoulFlyFx : PositionFxBase
{
    public int soul;

    [HideInInspector]
    public bool restore;

    public SoulFlyFx()
    {
        this.soul = 1;
        this.restore = true;
    }

    protected override void EndWork()
    {
        base.EndWork();
        if (this.restore)
        {
            MagicBltUI.IncreaseVal(this.soul);
        }
        NGUITools.Destroy(this.gameObject);
    }
}
