/*
 * Battle item tooltip. ShowBattleItem fills the fields, and Begin writes the name, detail, up to
 * two icons and the new marker before running the base Begin.
 */
using UnityEngine;


public class CommonTooltipBattleItem : CommonTooltipPanelBase {
    [HideInInspector]
    public string mName;
    [HideInInspector]
    public bool mIsNew = false;

    [HideInInspector]
    public string mFirstSpriteName;
    [HideInInspector]
    public UIAtlas mFirstAtlas;

    [HideInInspector]
    public string mSecondSpriteName;
    [HideInInspector]
    public UIAtlas mSecondAtlas;

    [HideInInspector]
    public string mDetail;

	public UILabel nameLabel;
    public GameObject isNewObj;
    public UISprite iconFirstSprite;
	public UISprite iconSecondSprite;
	public UILabel detailLabel;

	protected override void Begin() {
		nameLabel.text = mName;
		detailLabel.text = mDetail;

		// Each icon is shown only when both its atlas and a non-empty sprite name are set;
		// otherwise its object is hidden.
		if (mFirstAtlas != null && !string.IsNullOrEmpty(mFirstSpriteName)) {
			iconFirstSprite.gameObject.SetActive(true);
			iconFirstSprite.atlas = mFirstAtlas;
			iconFirstSprite.spriteName = mFirstSpriteName;
            iconFirstSprite.MakePixelPerfect();
		} else {
			iconFirstSprite.gameObject.SetActive(false);
		}

        if (mSecondAtlas != null && !string.IsNullOrEmpty(mSecondSpriteName)) {
			iconSecondSprite.gameObject.SetActive(true);
			iconSecondSprite.atlas = mSecondAtlas;
            iconSecondSprite.spriteName = mSecondSpriteName;
            iconSecondSprite.MakePixelPerfect();
		} else {
			iconSecondSprite.gameObject.SetActive(false);
		}
        isNewObj.SetActive(mIsNew);

		// The base Begin runs last here, after the content is filled, whereas
		// CommonTooltipBackItemDetail calls it first.
		base.Begin();
	}

	/// <summary>
	/// Overrides the base handler with nothing, so a click forwarded by
	/// CommonTooltip.OnBlackMaskClick leaves this panel as it is.
	/// </summary>
	public override void OnBgMaskClick() {
		return;
	}
}
