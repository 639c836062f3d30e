/*
 * Base for terrain cells: it gives a "terrain_" + row + col name, shows a tooltip with its sprite
 * on right click, and opens its mask cell on Start.
 */
using UnityEngine;

public class TerrainItem : GridBase 
{
    public TerrainType type;

    public UISprite sprite;

    public static string GetTerrainObjName(int row, int col)
    {
        return "terrain_" + row + col;
    }

    public override void OnLeftClick()
    {
        
    }

    public override void OnRightClick()
    {
        CommonTooltip.Instance.ShowBattleItem(true, Localization.Get("bt_terrain"), Localization.Get("bt_terrain_detail"), sprite.atlas, sprite.spriteName);
    }

    protected override void Start()
    {
        UpdateGrids();
    }

    /// <summary>
    /// Ignores all three flags and does not call the base version; it only reveals the cell at
    /// matrixPos.
    /// </summary>
    public override void UpdateGrids(bool isMonster = false, bool isAlive = false, bool isIgnore = false)
    {
        MaskControl.instance.OpenGrid((int)matrixPos.x, (int)matrixPos.y);
    }
}
