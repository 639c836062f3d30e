/*
 * A tooltip for choosing one rune stone to install. Begin refreshes every rune stone button's icon
 * and count, clears the selection and resets the scroll view. The Select property, set by clicking
 * or dragging a button, shows one fewer stone on the chosen button and puts its icon in the
 * install slot; changing the selection restores the previous button's count from its stored
 * attribute. Confirm removes one stone of the chosen type through RuneStoneManager, calls a public
 * method named OnSelectRuneStone on mTarget by reflection with the main and sub type, and then
 * closes the tooltip.
 */
using System;
using System.Reflection;
using UnityEngine;

public class CommonTooltipInstalRuneStone : CommonTooltipPanelBase
{
    public UILabel nameLabel;
    public UILabel detailLabel;
    public CommonTooltipInstallRuneStoneSlot installSlot;
    public CommonTooltipInstallRuneStoneButton[] runeStones;
    public UIScrollView scroll;
    [HideInInspector]
    public string mName;
    [HideInInspector]
    public string mDetail;
    [HideInInspector]
    public UnityEngine.Object mTarget;

    private CommonTooltipInstallRuneStoneButton mSelect;
    public CommonTooltipInstallRuneStoneButton Select
    {
        get
        {
            return mSelect;
        }
        // There is no equality check: setting the same button again restores its count and then
        // lowers it once more, so a stored count of 3 still reads 2.
        set
        {
            if (mSelect != null)
            {
                mSelect.RefreshDisplayNumByAttr();
            }
            mSelect = value;
            if (value != null)
            {
                value.DisplayRuneNum--;
                installSlot.icon.gameObject.SetActive(true);
                installSlot.icon.spriteName = value.icon.spriteName;
            }
            else
            {
                installSlot.icon.gameObject.SetActive(false);
            }
        }
    }

    protected override void Begin()
    {
        base.Begin();
        nameLabel.text = this.mName;
        // The caller's detail text is followed by a new line holding the localized drag hint.
        detailLabel.text = this.mDetail + "\n" + Localization.Get("at_drag_to_install_rune_stone");
        for (int i = 0; i < runeStones.Length; i++)
        {
            runeStones[i].FitByType();
        }
        // Runs after FitByType so no button is left selected or showing a lowered count from an
        // earlier opening.
        Select = null;
        scroll.ResetPosition();
    }

    public void OnConfirmClick()
    {
        // Confirming with nothing selected does nothing and the tooltip stays open.
        if (Select != null)
        {
            RuneStoneManager.DeleteRuneStoneByNum(Select.runeAttr.mainType, Select.runeAttr.subType, 1);
            this.SendInvokeMethod(mTarget, "OnSelectRuneStone", Select.runeAttr.mainType, Select.runeAttr.subType);
            UnShow();
        }
    }

    public void OnCancelClick()
    {
        UnShow();
    }

    /// <summary>
    /// The method is found by name among public methods; nothing happens when the target is null or
    /// has no such method, and Invoke passes exactly two arguments, type then subType.
    /// </summary>
    private void SendInvokeMethod(UnityEngine.Object target, string methodName, SceneStarType type, SceneStarSubType subType)
    {
        if (target != null)
        {
            var type1 = target.GetType();
            var method = type1.GetMethod(methodName);
            if (method != null)
            {
                method.Invoke(target, new object[] { type, subType });
            }
        }
    }

    /// <summary>
    /// Empty so a click on the mask does not close the tooltip.
    /// </summary>
    public override void OnBgMaskClick()
    {
    }
}
