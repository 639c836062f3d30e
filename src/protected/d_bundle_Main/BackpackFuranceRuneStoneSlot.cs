/*
 * Holds one rune stone chosen for the furnace as a reference to a RuneStoneInBackpack. That
 * stone's DisplayRuneNum is lowered while it sits here and raised again when it leaves, so the
 * backpack shows only the stones not yet placed.
 */
using UnityEngine;

public class BackpackFuranceRuneStoneSlot : BackpackSlot
{
    RuneStoneInBackpack mRuneSlot;
    public RuneStoneInBackpack RuneSlot
    {
        get
        {
            return mRuneSlot;
        }
        // Every assignment redraws the icon and makes the furnace panel recheck its button.
        set
        {
            mRuneSlot = value;
            RefreshSlotByEquipAttr(true);
            BackpackFuranceRuneStonePanel panel = RSKPanel.GetPanel<BackpackFuranceRuneStonePanel>(BackpackInit.runeStonePanel);
            panel.CheckFuranceBtnEnable();
        }
    }
    public override void RefreshSlotByEquipAttr(bool isOpacity, string bgSpriteName = null)
    {
        if (RuneSlot == null)
        {
            icon.spriteName = string.Empty;
        }
        else
        {
            icon.spriteName = RuneStoneMono.GetRuneStoneSpriteName(RuneSlot.runeAttr.mainType, RuneSlot.runeAttr.subType);
        }
    }

    public override void OnLeftButtonClick()
    {
        OnRightButtonClick();
    }
    public override void OnRightButtonClick()
    {
        if (RuneSlot != null)
        {
            // The count is raised before clearing, so the stone returns to the visible count.
            RuneSlot.DisplayRuneNum++;
            RuneSlot = null;
        }
    }
    /// <summary>
    /// Any non-null item is consumed, and null is returned. A null item returns this slot. Gold
    /// stones and stones with no visible count left are refused with the wrong sound, and dropping
    /// the same stone again changes nothing.
    /// </summary>
    public override BackpackSlot Replace(BackpackSlot item)
    {
        if (item == null)
        {
            return this;
        }
        if (item.GetType() == typeof(RuneStoneInBackpack))
        {
            RuneStoneInBackpack runeStone = item as RuneStoneInBackpack;
            if (runeStone.DisplayRuneNum > 0)
            {
                if (runeStone.runeAttr.mainType == SceneStarType.eGold)
                {
                    Singleton2Mono<AudioManager>.GetInstance().PlayWrong();
                    return null;
                }
                else
                {
                    if (RuneSlot == null)
                    {
                        RuneSlot = runeStone;
                        runeStone.DisplayRuneNum--;
                        return null;
                    }
                    else if (RuneSlot != runeStone)
                    {
                        // On a swap, the old stone's count is given back before the new stone
                        // takes its place and has its count lowered.
                        RuneSlot.DisplayRuneNum++;
                        RuneSlot = runeStone;
                        RuneSlot.DisplayRuneNum--;
                        return null;
                    }
                }
            }
            else
            {
                Singleton2Mono<AudioManager>.GetInstance().PlayWrong();
                return null;
            }
        }
        return null;
    }
    public override bool DragAvailable()
    {
        // Only a filled slot can be dragged.
        if (RuneSlot == null)
        {
            return false;
        }
        return true;
    }
}
