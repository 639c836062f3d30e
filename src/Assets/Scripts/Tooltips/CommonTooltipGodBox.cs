/*
 * God-selection confirmation tooltip. Begin applies the icon, atlas and detail text, enables the
 * believe button only when costCoin is within the player's gold, and resets the scroll. Believe
 * calls the target's public parameterless OnGodBoxSelect through reflection, shows the
 * first-worship panel once, and hides. Cancel just hides the panel, and mask clicks are ignored.
 */
using UnityEngine;
using System;
using System.Reflection;


public class CommonTooltipGodBox : CommonTooltipPanelBase
{
    [HideInInspector]
    public UIAtlas mAtlas;
    [HideInInspector]
    public string mIconName;
    [HideInInspector]
    public string mDetail;
    [HideInInspector]
    public UnityEngine.Object mTarget;
    [HideInInspector]
    public int costCoin;

    public UISprite iconSprite;

    public UILabel detailLabel;

    public UIButton believeBtn;

    public UIScrollView scroll;

    protected override void Begin()
    {
        base.Begin();
        iconSprite.atlas = mAtlas;
        iconSprite.spriteName = mIconName;
        detailLabel.text = mDetail;
        believeBtn.isEnabled = costCoin <= GameData.userProperty.goldCoins;
        scroll.ResetPosition();
    }

    public override void OnBgMaskClick()
    {
        
    }

    public void OnBelieveBtnClick()
    {
        InvokeMethod(mTarget, "OnGodBoxSelect");
        // The flag is set before the panel is shown, so later believes skip it.
        if(!GameData.FirstWorshipGodTipShowed)
        {
            GameData.FirstWorshipGodTipShowed = true;
            CommonTooltip.Instance.ShowFirstWorshipTipPanel(true);
        }
        UnShow();
    }

    /// <summary>
    /// Nothing happens if the target is null or has no public method with that name. The method
    /// must take no arguments; otherwise Invoke throws.
    /// </summary>
    private void InvokeMethod(UnityEngine.Object target, string methodName)
    {
        if (target != null)
        {
            Type type = target.GetType();
            MethodInfo methodInfo = type.GetMethod(methodName);
            if (methodInfo != null)
            {
                methodInfo.Invoke(target, new object[] { });
            }
        }
    }

    public void OnCancelClick()
    {
        UnShow();
    }

    protected override bool DoCommonTooltipStickInput()
    {
        // A is checked only when the base handler did not consume the input, and it acts only
        // while the believe button is enabled.
        if(!base.DoCommonTooltipStickInput())
        {
            if (GameControl.GetInstance().GetButtonDown(JoyStickControl.A) != 0 && believeBtn.isEnabled)
            {
                OnBelieveBtnClick();
                return true;
            }
            return false;
        }
        return false;
    }
}
