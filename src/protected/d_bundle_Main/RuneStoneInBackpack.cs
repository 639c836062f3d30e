/*
 * Moves rune stones between the backpack and the rune-stone furnace panel. Clicking fills the
 * first empty furnace slot with this entry. Dropping a furnace slot here runs that slot's own
 * right-click.
 */
using UnityEngine;

// 背包中的符文石格子：显示某种符文石的数量（同安装面板的符文石按钮），可拖入/点入熔炉格子
public class RuneStoneInBackpack : CommonTooltipInstallRuneStoneButton
{
    // 从熔炉格子拖回背包：放回符文石
    public override BackpackSlot Replace(BackpackSlot item)
    {
        if (item == null)
        {
            return this;
        }
        BackpackFuranceRuneStoneSlot slot = item as BackpackFuranceRuneStoneSlot;
        if (slot != null)
        {
            slot.OnRightButtonClick();
        }
        // Every non-null item gives null, whether or not it was a furnace slot.
        return null;
    }

    // 点击：放入第一个空的熔炉格子
    public override void OnRightButtonClick()
    {
        BackpackFuranceRuneStonePanel panel = RSKPanel.GetPanel<BackpackFuranceRuneStonePanel>(BackpackInit.runeStonePanel);
        // A closed panel or one that cannot be found ignores the click.
        if (panel == null || !panel.gameObject.activeSelf)
        {
            return;
        }
        foreach (BackpackFuranceRuneStoneSlot slot in panel.runeStones)
        {
            // If every slot is taken, the click does nothing.
            if (slot.RuneSlot == null)
            {
                slot.Replace(this);
                break;
            }
        }
    }

    public override bool DragAvailable()
    {
        return DisplayRuneNum > 0;
    }
}
