/*
 * A message box tooltip with a title, a text and either one or two buttons. The caller fills the
 * hidden fields before Show, and Begin copies them into the labels. A null or empty cancel text
 * picks the one-button layout showing the confirm text; otherwise two buttons show the confirm and
 * cancel texts. Joystick A confirms and B cancels, both going to the single OK button in the
 * one-button layout.
 */
using UnityEngine;

public class CommonTooltipHint : CommonTooltipPanelBase
{
    [HideInInspector]
    public string mName;
    [HideInInspector]
    public string mDetail;
    [HideInInspector]
    public string mConfirmText;
    [HideInInspector]
    public string mCancelText;
    [HideInInspector]
    public Object target;
    public UILabel nameLabel;
    public UILabel detailLabel;
    public UILabel singleBtnLabel;
    public UILabel twoBtnFirstLabel;
    public UILabel twoBtnSecondLabel;
    public CommonTooltipButtons confirmBtn;
    public CommonTooltipButtons cancelBtn;
    public CommonTooltipButtons singleOkBtn;
    protected override void Begin()
    {
        nameLabel.text = this.mName;
        detailLabel.text = this.mDetail;
        // Layouts are switched through each label's parent object, so every label must sit
        // directly under its button object.
        if (string.IsNullOrEmpty(this.mCancelText))
        {
            singleBtnLabel.gameObject.transform.parent.gameObject.SetActive(true);
            twoBtnFirstLabel.gameObject.transform.parent.gameObject.SetActive(false);
            twoBtnSecondLabel.gameObject.transform.parent.gameObject.SetActive(false);
            singleBtnLabel.text = mConfirmText;
        }
        else
        {
            singleBtnLabel.gameObject.transform.parent.gameObject.SetActive(false);
            twoBtnFirstLabel.gameObject.transform.parent.gameObject.SetActive(true);
            twoBtnSecondLabel.gameObject.transform.parent.gameObject.SetActive(true);
            twoBtnFirstLabel.text = mConfirmText;
            twoBtnSecondLabel.text = this.mCancelText;
        }
        // base.Begin runs last, so the panel becomes active with its final texts and layout
        // already set.
        base.Begin();
    }

    /// <summary>
    /// Empty so a click on the mask does not close the hint; only a button does.
    /// </summary>
    public override void OnBgMaskClick()
    {
    }

	protected override bool DoCommonTooltipStickInput()
	{
		// B is checked before A, and true tells the caller the input was used.
		if (GameControl.GetInstance().GetButtonDown(JoyStickControl.B) != 0)
		{
			if (string.IsNullOrEmpty(mCancelText))
			{
				this.singleOkBtn.OnHintOkClick();
			}
			else
			{
				this.cancelBtn.OnHintCancelClick();
			}
			return true;
		}
		if (GameControl.GetInstance().GetButtonDown(JoyStickControl.A) != 0)
		{
			if (string.IsNullOrEmpty(mCancelText))
			{
				this.singleOkBtn.OnHintOkClick();
			}
			else
			{
				this.confirmBtn.OnHintOkClick();
			}
			return true;
		}
		return false;
	}
}
