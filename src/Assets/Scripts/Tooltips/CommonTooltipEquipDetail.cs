/*
 * Full-size detail view of one equipment item. Begin fills the labels and sprites from equipAttr
 * and displayPrice, so both must be set before the panel is shown. base.Begin runs only after
 * everything is filled in. The background depends on the backpack type: the backpack uses bg_1 and
 * every other type uses bg_2.
 */
using UnityEngine;

public class CommonTooltipEquipDetail : CommonTooltipPanelBase
{
    [HideInInspector]
    public EquipAttribute equipAttr;
    /// <summary>
    /// Shown exactly as given. The comparison tip passes the number parsed from its own price
    /// label.
    /// </summary>
    [HideInInspector]
    public int displayPrice;

    public UISprite totalSprite;
    public UISprite equipSprite;
    public UISprite equipBgSprite;

    public UILabel nameLabel;
    public UILabel handTypeLabel;
    public UISprite attackTypeSprite;
    public UILabel attackLabel;

    public UILabel priceLabel;

    public UILabel detailLabel;

    protected override void Begin()
    {
        equipSprite.spriteName = equipAttr.spriteName;
        equipBgSprite.spriteName = BackpackEquipSlot.GetBgSpriteName(equipAttr.quality);
        nameLabel.text = equipAttr.GetMutiLanguageEquipName();
        handTypeLabel.text = equipAttr.GetEquipSlotStr();
        attackTypeSprite.spriteName = equipAttr.GetAttackTypeSprite();

        attackLabel.text = equipAttr.GetAttackArmorStr();
        priceLabel.text = displayPrice.ToString();
        
        detailLabel.text = equipAttr.GetContentString();
        if (BackpackInit.Instance.type ==  BackpackType.eBackpack)
        {
            totalSprite.spriteName = "equipement_detail_bg_1";
        }
        else
        {
            totalSprite.spriteName = "equipement_detail_bg_2";
        }
        base.Begin();
    }

    public void OnCloseBtnClick()
    {
        CommonTooltip.Instance.ShowEquipDetail(false, null, 0);
    }
}
