/*
 * Lists the hero's learned god skills as buttons. Init shows one button per learned skill, in
 * order, with the icon taken from that skill's god buff. Select highlights one button and shows
 * its detail text.
 */
using UnityEngine;

// 背包中的刺青面板：列出英雄从神那里习得的刺青，选中后显示说明
public class BackpackTatooPanel : RSKPanel
{
    public static bool isInited = false;

    public BackpackTatooButton[] buttons = new BackpackTatooButton[0];
    public UILabel detailLabel;

    private BackpackTatooButton mSelect;

    public BackpackTatooButton Select
    {
        get { return mSelect; }
        // A new selection first restores the old button's colour; null, or a button without Attr,
        // empties the text.
        set
        {
            if (mSelect != null)
            {
                mSelect.buttonColor.ResetDefaultColor();
            }
            mSelect = value;
            if (value != null && value.Attr != null)
            {
                value.buttonColor.defaultColor = Color.white;
                detailLabel.text = value.Attr.detail;
            }
            else
            {
                detailLabel.text = string.Empty;
            }
        }
    }

    public void Init()
    {
        gameObject.SetActive(true);
        Hero hero = Hero.GetCurHero();
        for (int i = 0; i < buttons.Length; i++)
        {
            // Buttons past the learned count, or all of them when there is no hero, are hidden;
            // skills beyond the button count are not shown.
            bool has = hero != null && i < hero.godLearnedSkillList.Count;
            buttons[i].gameObject.SetActive(has);
            if (has)
            {
                buttons[i].Attr = hero.godLearnedSkillList[i].godBuff;
                buttons[i].iconSprite.spriteName = buttons[i].Attr.iconName;
            }
        }
        isInited = true;
        Select = null;
    }
}
