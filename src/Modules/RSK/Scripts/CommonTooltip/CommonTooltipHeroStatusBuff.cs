/*
 * A buff icon in the hero status tooltip: selecting it switches its background and writes its
 * buff's description into the tooltip's shared detailLabel, and unselecting restores the
 * background and clears that label.
 */
using UnityEngine;

public class CommonTooltipHeroStatusBuff : HeroStatusPanelSelectButton
{
    public UISprite bgSprite;
    public UISprite iconSprite;
    public ActorBuffState state;
    public override void Select()
    {
        bgSprite.spriteName = "button_page_02";
        // With no info entry the label is emptied; showCount picks the localized format filled
        // with count, name and detail as arguments 0, 1 and 2, otherwise the text is
        // "name:detail".
        var buffInfo = BuffInfoAttribute.GetInfoByType(state);
        if (buffInfo == null)
        {
            heroStatus.detailLabel.text = string.Empty;
        }
        else if (buffInfo.showCount == true)
        {
            heroStatus.detailLabel.text = string.Format(Localization.Get("at_hero_status_buff"), 
                BuffIcon.GetBuffCount(state), BuffIcon.GetBuffName(state), BuffIcon.GetBuffDetail(state));
        }
        else
        {
            heroStatus.detailLabel.text = BuffIcon.GetBuffName(state) + ":" + BuffIcon.GetBuffDetail(state);
        }
    }

    public override void UnSelect()
    {
        bgSprite.spriteName = "button_page_01";
        heroStatus.detailLabel.text = null;
    }
}
