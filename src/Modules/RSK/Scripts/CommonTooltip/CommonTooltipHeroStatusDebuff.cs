/*
 * A debuff icon in the hero status tooltip, behaving like the buff icon: select switches its
 * background and writes the debuff's description into the shared detailLabel, and unselect
 * restores it and clears the label.
 */
using UnityEngine;

public class CommonTooltipHeroStatusDebuff : HeroStatusPanelSelectButton
{
    public UISprite bgSprite;
    public UISprite iconSprite;
    public ActorDebuffState state;
    public override void Select()
    {
        bgSprite.spriteName = "button_page_02";
        // No info entry gives an empty label; showCount uses the same localized format key as
        // buffs with count, name and detail, otherwise "name:detail".
        var debuffInfo = DebuffInfoAttribute.GetInfoByType(state);
        if (debuffInfo == null)
        {
            heroStatus.detailLabel.text = string.Empty;
        }
        else if (debuffInfo.showCount == true)
        {
            heroStatus.detailLabel.text = string.Format(Localization.Get("at_hero_status_buff"), 
                DebuffIcon.GetDebuffCount(state), DebuffIcon.GetDebuffName(state), DebuffIcon.GetDeBuffDetail(state));
        }
        else
        {
            heroStatus.detailLabel.text = DebuffIcon.GetDebuffName(state) + ":" + DebuffIcon.GetDeBuffDetail(state);
        }
    }

    public override void UnSelect()
    {
        bgSprite.spriteName = "button_page_01";
        heroStatus.detailLabel.text = null;
    }
}
