/*
 * Skill shop entry that shows a HeroSkillAttribute and reports clicks on a filled entry to the
 * skill shop panel.
 */
using UnityEngine;

public class BackpackSkillButton : MonoBehaviour
{
	public UISprite iconSprite;
    public UISprite selectedSprite;
    public UISprite disableSprite;

    HeroSkillAttribute mAttr;

    /// <summary>
    /// Setting null hides the whole button, which is how a bought skill disappears. Otherwise it
    /// sets the icon and shows the disable overlay when the skill cannot be learned now.
    /// </summary>
    public HeroSkillAttribute Attr
    {
        get { return mAttr; }
        set
        {
            mAttr = value;
            if (value == null)
            {
                this.gameObject.SetActive(false);
            }
            else
            {
                this.gameObject.SetActive(true);
                iconSprite.spriteName = value.NormalSprite;
                disableSprite.gameObject.SetActive(!value.IsCanBeLearned());
            }
        }
    }

    void OnClick()
    {
        if (Attr != null)
        {
            BackpackSkillShopPanel panel = RSKPanel.GetPanel<BackpackSkillShopPanel>(BackpackInit.skillShop);
            panel.SelectSale = this;
        }
    }

    /// <summary>
    /// Needs Attr to be set; the panel's RefreshDisplay calls this only for entries that have one.
    /// </summary>
    public void RefreshDisplay()
    {
        disableSprite.gameObject.SetActive(!Attr.IsCanBeLearned());
    }
}
