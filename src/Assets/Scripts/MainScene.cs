/*
 * Builds the prop loadout screen. Start turns every prop outside the initial config into a sale
 * button, sorted by CompareByOrder, and fills the fixed loadout slots with the initial props. Each
 * MainScenePropSelectButton sends its click to the panel, which keeps one highlighted sale button
 * and one highlighted loadout slot. OnSwitchClick then moves or swaps props between the two.
 * Setting a button's Attr redraws that button according to its type.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Security.Cryptography;
using Newtonsoft.Json;

public class MainScenePropPanel : MonoBehaviour
{
    /// <summary>
    /// Sale buttons are cloned from the propBase template and parented under table. The loadout
    /// slots in selectPropList are assigned in the Inspector.
    /// </summary>
    public MainScene mainScene;
    public UIButton switchButton;
    private MainScenePropSelectButton mSelectedSaleButton;
    private MainScenePropSelectButton mSelectedBuyedButton;
    public List<MainScenePropSelectButton> selectPropList = new List<MainScenePropSelectButton>();
    private List<MainScenePropSelectButton> salePropList = new List<MainScenePropSelectButton>();
    public GameObject propBase;
    public UITable table;

    /// <summary>
    /// Only one sale button is highlighted at a time. Assigning a new value hides the old button's
    /// selectedSpite and shows the new one's. Assigning null just clears the highlight.
    /// </summary>
    public MainScenePropSelectButton SelectedSaleButton
    {
        get { return mSelectedSaleButton; }
        set
        {
            if (mSelectedSaleButton != null)
                mSelectedSaleButton.selectedSpite.gameObject.SetActive(false);
            mSelectedSaleButton = value;
            if (value != null)
                value.selectedSpite.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Works the same way as SelectedSaleButton, but for the loadout slots.
    /// </summary>
    public MainScenePropSelectButton SelectedBuyedButton
    {
        get { return mSelectedBuyedButton; }
        set
        {
            if (mSelectedBuyedButton != null)
                mSelectedBuyedButton.selectedSpite.gameObject.SetActive(false);
            mSelectedBuyedButton = value;
            if (value != null)
                value.selectedSpite.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Sorts props in the drop pool before the others, then by ascending GetFullCost. Example: a in
    /// the pool at cost 50 and b outside it at cost 10 gives -1, so a comes first. Two pool props
    /// at costs 30 and 20 give 1. Equal or null arguments give 0.
    /// </summary>
    public static int CompareByOrder(PropAttribute a, PropAttribute b)
    {
        if (a != b && a != null && b != null)
        {
            if (a.isInDropPool && !b.isInDropPool)
                return -1;
            if (!a.isInDropPool && b.isInDropPool)
                return 1;
            if (a.GetFullCost() < b.GetFullCost())
            {
                return -1;
            }
            if (a.GetFullCost() > b.GetFullCost())
            {
                return 1;
            }
            return 0;
        }
        return 0;
    }

    // Use this for initialization
    void Start()
    {
        // Collects every prop whose type is not in the initial config. Those props fill the
        // scrollable sale list.
        List<PropType> initialPropTypes = GameData.GetInitialPropConfig();
        List<PropAttribute> tempList = new List<PropAttribute>();
        foreach (var prop in GameData.propMap.Values)
        {
            bool isExist = false;
            for (int i = 0; i < initialPropTypes.Count; i++)
            {
                if (prop.type == initialPropTypes[i])
                {
                    isExist = true;
                    break;
                }
            }
            if (!isExist)
            {
                tempList.Add(prop);
            }
        }

        tempList.Sort(CompareByOrder);

        for (int i = 0; i < tempList.Count; i++)
        {
            PropAttribute prop = tempList[i];
            // Each clone gets a name "prop_" plus its sorted index. Its scale is reset to one
            // after reparenting so it matches the table's scale.
            GameObject go = Instantiate(propBase) as GameObject;
            go.name = "prop_" + i;
            go.transform.parent = table.transform;
            go.transform.localScale = Vector3.one;
            MainScenePropSelectButton btn = go.GetComponent<MainScenePropSelectButton>();
            if (btn)
            {
                btn.Attr = prop;
            }
            salePropList.Add(btn);
        }
        // The template is hidden only after cloning so the clones stay active.
        propBase.SetActive(false);

        // Slots are filled in config order. With two initial types and four slots, slots 0 and 1
        // get props and slots 2 and 3 get null, which draws the "none" sprite.
        for (int i = 0; i < selectPropList.Count; i++)
        {
            if (i < initialPropTypes.Count)
            {
                selectPropList[i].Attr = GameData.propMap[initialPropTypes[i]];
            }
            else
            {
                selectPropList[i].Attr = null;
            }
        }
        table.Reposition();
    }

    public void OnCloseBtnClick()
    {
    }

    /// <summary>
    /// A switch needs a selected sale button holding a non-empty prop and a selected loadout slot.
    /// Otherwise the wrong-choice sound plays. Only props in the drop pool can be moved.
    /// </summary>
    public void OnSwitchClick()
    {
        if (SelectedSaleButton == null ||  SelectedSaleButton.Attr == null ||
            SelectedSaleButton.Attr.type == PropType.eEmpty ||
            SelectedBuyedButton == null)
        {
            AudioManager.GetInstance().PlayWrong();
			return;
        }

        if (SelectedSaleButton.Attr.isInDropPool)
        {
            if (SelectedBuyedButton.Attr == null ||
                SelectedBuyedButton.Attr.type == PropType.eEmpty)
            {
                // Moving into an empty slot hides the sale button and clears the sale selection
                // through the setter, which also hides its highlight. Repositioning the table then
                // closes the gap.
                SelectedBuyedButton.Attr = SelectedSaleButton.Attr;
                SelectedSaleButton.gameObject.SetActive(false);
                SelectedSaleButton = null;
                table.Reposition();
            }
            else
            {
                // An occupied slot trades props with the sale button, so the slot's prop reappears
                // in the sale list.
                PropAttribute tempAttr = SelectedSaleButton.Attr;
                SelectedSaleButton.Attr = SelectedBuyedButton.Attr;
                SelectedBuyedButton.Attr = tempAttr;
            }
        }
    }

    /// <summary>
    /// Writes the non-empty slot types as a string under the "OriginPropTypes" key. A comma is
    /// prepended before every non-empty entry after index 0.
    /// </summary>
    void SaveProp()
    {
        string propTypes = string.Empty;
        for (int i = 0; i < selectPropList.Count; i++)
        {
            var button = selectPropList[i];
            if (button.Attr != null && button.Attr.type != PropType.eEmpty)
            {
                if (i > 0) propTypes += ",";
                propTypes += button.Attr.type.ToString();
            }
        }
        PlayerPrefs.SetString("OriginPropTypes", propTypes);
    }
}

public class MainScenePropSelectButton : MonoBehaviour
{
    public MainScenePropPanel propPanel;
    public MainScenePropSelectButtonType type;
    public UISprite propSprite;
    public UISprite selectedSpite;
    public UILabel detailLabel;
    public UISprite lockSprite;
    
    /// <summary>
    /// Backing field for Attr. Its setter also redraws the button, and what it redraws depends on
    /// type.
    /// </summary>
    private PropAttribute attr;
    public PropAttribute Attr
    {
        get { return attr; }
        set
        {
            attr = value;
            // Sale buttons show the prop's sprite and detail text. The lock sprite is shown when
            // the prop is outside the drop pool.
            if (type == MainScenePropSelectButtonType.MainSceneSale)
            {
                propSprite.spriteName = attr.spriteName;
                detailLabel.text = attr.detail;
                lockSprite.gameObject.SetActive(!attr.isInDropPool);
            }
            else if (type == MainScenePropSelectButtonType.MainScenePropSelected)
            {
                if (value == null)
                {
                    propSprite.spriteName = "none";
                }
                else
                {
                    propSprite.spriteName = attr.spriteName;
                }
            }
        }
    }

    /// <summary>
    /// NGUI sends OnClick here. The button registers itself with the panel selection that matches
    /// its type.
    /// </summary>
    void OnClick()
    {
        if(type == MainScenePropSelectButtonType.MainSceneSale)
        {
            propPanel.SelectedSaleButton = this;
        }
        else if (type == MainScenePropSelectButtonType.MainScenePropSelected)
        {
            propPanel.SelectedBuyedButton = this;
        }
    }
}
