/*
 * One rune stone entry in the install tooltip, a backpack slot bound to a fixed type and subtype.
 * FitByType looks up the player's stone attribute in GameData.starList and shows its icon and
 * count. DisplayRuneNum is the shown count, kept apart from the stored starNums so the tooltip can
 * show one less while this button is selected; every assignment updates the number label. A click
 * with either mouse button selects the entry when it has stones left.
 */
using UnityEngine;

public class CommonTooltipInstallRuneStoneButton : BackpackSlot
{
    public SceneStarType type;
    public SceneStarSubType subType;
    public UILabel numberLabel;
    [HideInInspector]
    public UserStarsAttribute runeAttr;
    private int mRuneNum;

    /// <summary>
    /// Setting this always rewrites numberLabel, so the label never lags behind the value.
    /// </summary>
    public int DisplayRuneNum
    {
        get
        {
            return mRuneNum;
        }
        set
        {
            this.mRuneNum = value;
            this.RefreshDisplayRuneNum();
        }
    }

    public void FitByType()
    {
        this.runeAttr = UserStarsAttribute.GetStarAttrByType(GameData.starList, type, subType);
        icon.spriteName = RuneStoneMono.GetRuneStoneSpriteName(type, subType, false);
        DisplayRuneNum = runeAttr.starNums;
        this.RefreshDisplayNumByAttr();
    }

    /// <summary>
    /// Puts the shown count back to the stored starNums; used when the selection moves away from
    /// this button.
    /// </summary>
    public void RefreshDisplayNumByAttr()
    {
        if (this.runeAttr != null)
        {
            this.DisplayRuneNum = runeAttr.starNums;
        }
    }

    public void RefreshDisplayRuneNum()
    {
        this.numberLabel.text = this.DisplayRuneNum.ToString();
    }

    /// <summary>
    /// A null item leaves this slot as it is and returns itself; any other item clears the
    /// tooltip's selection and returns null.
    /// </summary>
    public override BackpackSlot Replace(BackpackSlot item)
    {
        var tooltip = RSKPanel.GetPanel<CommonTooltipInstalRuneStone>(CommonTooltip.instalRuneStone);
        if (item == null)
        {
            return this;
        }
        tooltip.Select = null;
        return null;
    }

    public override void OnRightButtonClick()
    {
        var tooltip = RSKPanel.GetPanel<CommonTooltipInstalRuneStone>(CommonTooltip.instalRuneStone);
        // A button is only selected when it is not already the selection and still shows stones,
        // so repeated clicks do not lower the count further and an empty stone cannot be chosen.
        if (tooltip.Select != this && DisplayRuneNum > 0)
        {
            tooltip.Select = this;
        }
    }

    public override void OnLeftButtonClick()
    {
        OnRightButtonClick();
    }

    /// <summary>
    /// Left empty; this slot's look comes from FitByType, not from an equipment attribute.
    /// </summary>
    public override void RefreshSlotByEquipAttr(bool isOpacity, string bgSpriteName = null)
    {
    }
}
