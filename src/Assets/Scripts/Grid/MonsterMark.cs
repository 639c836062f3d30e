/*
 * Monster mark tile: right click shows the eMonsterMark prop's name and detail with this sprite,
 * and left click does nothing.
 */
using UnityEngine;

public class MonsterMark : GridBase
{
    public UISprite sprite;

    public override void OnLeftClick()
    {
    }

    public override void OnRightClick()
    {
        PropAttribute propAttribute = GameData.propMap[PropType.eMonsterMark];
        CommonTooltip.Instance.ShowBattleItem(true, propAttribute.name, propAttribute.detail, sprite.atlas, sprite.spriteName, null, null, false);
    }
}
