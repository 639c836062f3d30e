/*
 * One-time hint shown after the first worship. Begin sets the localized title and detail text.
 * Confirm, or escape, starts the pray tweens once. OnTweenPositionEnd then waits 0.5 seconds,
 * shows a three-second toast built from the current god's name and ring name, and hides the panel.
 * Background-mask clicks are ignored.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CommonTooltipFirstWorshipPanel : CommonTooltipPanelBase
{
    public UISprite hintBgSprite;
    public UILabel titleLabel;
    public UILabel detailLabel;
    public TweenPosition prayTweenPosition;        
    public TweenScale prayTweenScale;
    private bool mAnimating = false;

    protected override void Begin()
    {
        base.Begin();
        titleLabel.text = Localization.Get("cm_tip");
        detailLabel.text = Localization.Get("at_first_worship_tip");
    }

    public override void OnBgMaskClick()
    {
    }

    public override void OnEscapeClick()
    {
        OnConfirmBtnClick();
    }
    
    public void OnConfirmBtnClick()
    {
        // mAnimating stops repeated confirms from restarting the tweens. It is cleared only after
        // the panel has been hidden.
        if(!mAnimating)
        {
            mAnimating = true;
            hintBgSprite.alpha = 0.001f;
            prayTweenPosition.PlayForward();
            prayTweenScale.PlayForward();
        }

    }

    /// <summary>
    /// The panel is hidden only through this path, so it stays open until this is called.
    /// </summary>
    public void OnTweenPositionEnd()
    {
        StartCoroutine(DelayMethod());
    }

    System.Collections.IEnumerator DelayMethod()
    {
        yield return new WaitForSeconds(0.5f);
        CommonTooltip.Instance.ShowToast(string.Format(Localization.Get("at_have_believe_god"), GodAttribute.curGod.name, GodAttribute.curGod.ringName), 3f, false);
        UnShow();
        mAnimating = false;
    }
}
