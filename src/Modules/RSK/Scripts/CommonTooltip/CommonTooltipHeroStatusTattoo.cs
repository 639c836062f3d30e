/*
 * A god-skill button in the hero status tooltip, given its GodBuffAttribute by the tooltip's
 * Begin; selecting shows that attribute's detail text and unselecting resets the button colour and
 * clears the label.
 */
using UnityEngine;

public class CommonTooltipHeroStatusTattoo : HeroStatusPanelSelectButton
{
    public UIButtonColor buttonColor;
    public UISprite iconSprite;
    private GodBuffAttribute mAttr;
    public GodBuffAttribute Attr
    {
        get
        {
            return this.mAttr;
        }
        set
        {
            this.mAttr = value;
        }
    }

    public override void Select()
    {
        // Select reads Attr.detail, so the button needs an assigned attribute; Begin only
        // activates buttons it has assigned one to.
        buttonColor.defaultColor = Color.white;
        this.heroStatus.detailLabel.text = this.Attr.detail;
    }

    public override void UnSelect()
    {
        buttonColor.ResetDefaultColor();
        heroStatus.detailLabel.text = null;
    }
}
