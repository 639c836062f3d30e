/*
 * Marker cell: a right click shows the eTrapMark prop's name and detail with this marker's sprite,
 * and a left click does nothing.
 */
using UnityEngine;

public class TrapMark : GridBase
{
    public UISprite sprite;

    public override void OnLeftClick()
    {
        
    }

    public override void OnRightClick()
    {
        PropAttribute attr = GameData.propMap[PropType.eTrapMark];
        CommonTooltip.Instance.ShowBattleItem(true, attr.name, attr.detail, sprite.atlas, sprite.spriteName);
    }
}
