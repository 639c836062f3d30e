/*
 * Fills a fixed set of slots from the conquer entries that GetListByUnlockState returns and hides
 * the slots left over. It also tracks one selected item: the Select setter unselects the old item
 * before selecting the new one.
 */
using System.Collections.Generic;
using UnityEngine;

// 符文之语面板：列出已解锁（或可购买）的征服条件，选中一项后可使用
public class CommonTooltipRuneWordsPanel : RSKPanel
{
    public RuneWordUIItem[] items = new RuneWordUIItem[0];

    private RuneWordUIItem mSelect;

    public RuneWordUIItem Select
    {
        get { return mSelect; }
        set
        {
            // Assigning the item that is already selected does nothing, and assigning null only
            // unselects the current one.
            if (mSelect != value)
            {
                if (mSelect != null)
                {
                    mSelect.UnSelect();
                }
                mSelect = value;
                if (value != null)
                {
                    value.Select();
                }
            }
        }
    }

    public void Show()
    {
        gameObject.SetActive(true);
        List<ConquerAttribute> list = ConquerAttribute.GetListByUnlockState(GameData.conquerBaseMap);
        // Only as many entries as there are slots are shown: with 5 entries and 3 slots, the first
        // 3 appear and the rest are dropped.
        for (int i = 0; i < items.Length; i++)
        {
            if (i < list.Count)
            {
                items[i].gameObject.SetActive(true);
                items[i].panel = this;
                items[i].index = i;
                items[i].Attr = list[i];
                items[i].Display();
            }
            else
            {
                items[i].gameObject.SetActive(false);
            }
        }
        // Each open clears the selection, so an item chosen during the last open loses its
        // highlight.
        Select = null;
    }

    public void OnCloseClick()
    {
        UnShow();
    }

    public void UnShow()
    {
        gameObject.SetActive(false);
    }
}
