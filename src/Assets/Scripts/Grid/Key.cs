/*
 * Key pickup tile. Left click plays a fly effect, hides the key and adds its cell to
 * usableGridList once; in drop-down mode or a disappearing special scene, it also removes the cell
 * from the disappeared list. Right click shows the key tooltip.
 */
using System;
using UnityEngine;

public class Key : GridBase
{
    public UISprite sprite;

    /// <summary>
    /// The name is "key_" + row + col, so row 1 and column 4 gives "key_14".
    /// </summary>
    public static string GetKeyObjName(int row, int col)
    {
        return "key_" + row.ToString() + col.ToString();
    }

    public override void OnLeftClick()
    {
        SkillFxManager.ShowKeyFly(base.transform.localPosition, 1);
        base.gameObject.SetActive(false);
        if (GameData.usableGridList.IndexOf(MatrixPos) == -1)
        {
            GameData.usableGridList.Add(MatrixPos);
        }
        if (GameData.gameMode == GameMode.eDownthrow || (SpecialSceneManager.curSpecialScene != null && SpecialSceneManager.curSpecialScene.type == SpecialSceneType.eDisappearing))
        {
            DisappearinglScene.RemoveFromDisappearedList(MatrixPos);
        }
    }

    public override void OnRightClick()
    {
        CommonTooltip.Instance.ShowBattleItem(true, Localization.Get("bt_key"), Localization.Get("bt_key_detail"), sprite.atlas, sprite.spriteName, null, null, false);
    }
}
