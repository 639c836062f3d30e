using UnityEngine;

// 背包中的符文石格子：显示某种符文石的数量，可拖入/点入熔炉格子
public class RuneStoneInBackpack : BackpackSlot
{
    public SceneStarType type;
    public SceneStarSubType subType;
    public UILabel numberLabel;
    [HideInInspector]
    public UserStarsAttribute runeAttr;
    private int mRuneNum;

    public int DisplayRuneNum
    {
        get { return mRuneNum; }
        set
        {
            mRuneNum = value;
            RefreshDisplayRuneNum();
        }
    }

    public void FitByType()
    {
        runeAttr = UserStarsAttribute.GetStarAttrByType(GameData.starList, type, subType);
        icon.spriteName = RuneStoneMono.GetRuneStoneSpriteName(type, subType, false);
        RefreshDisplayNumByAttr();
    }

    public void RefreshDisplayNumByAttr()
    {
        if (runeAttr != null)
        {
            DisplayRuneNum = runeAttr.starNums;
        }
    }

    public void RefreshDisplayRuneNum()
    {
        numberLabel.text = DisplayRuneNum.ToString();
    }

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
        return null;
    }

    // 点击：放入第一个空的熔炉格子
    public override void OnRightButtonClick()
    {
        BackpackFuranceRuneStonePanel panel = RSKPanel.GetPanel<BackpackFuranceRuneStonePanel>(BackpackInit.runeStonePanel);
        if (panel == null || !panel.gameObject.activeSelf)
        {
            return;
        }
        foreach (BackpackFuranceRuneStoneSlot slot in panel.runeStones)
        {
            if (slot.RuneSlot == null)
            {
                slot.Replace(this);
                break;
            }
        }
    }

    public override void OnLeftButtonClick()
    {
        OnRightButtonClick();
    }

    public override void RefreshSlotByEquipAttr(bool isOpacity, string bgSpriteName = null)
    {
    }

    public override bool DragAvailable()
    {
        return DisplayRuneNum > 0;
    }
}
