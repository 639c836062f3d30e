/*
 * Runs the backpack's prop shop. It shows a row of sale slots filled with sellable props and a
 * detail pane for the selected slot, and it has buy and paid-refresh buttons that charge gold
 * coins. Init builds the row only on its first run in the process, through the static isInited
 * flag. RefreshList asks GetPropFromLocal either to draw a new random set from GameData.propMap or
 * to rebuild the last set from PlayerPrefs, depending on a stored refresh flag and the current
 * level. Selecting through SelectSale drives the detail pane and button states, and the panel is
 * registered with GameControl while enabled so joystick B closes the backpack.
 */
using UnityEngine;
using System.Collections.Generic;

public class BackpackPropShopPanel : RSKPanel, IJoyStickPanel
{
	//UI
	public BackpackSalePropSlot[] saleList;
    public UIButton refreshBtn;
    public GameObject itemListObj;
    public UILabel refreshMoneyLabel;

    public GameObject detailObj;
    public UISprite detailSprite;
    public UILabel detailNameLabel;
    public UILabel detailLabel;
    public UILabel detailPriceLabel;
    public UILabel detailSoulLabel;
    public GameObject detailBtn;

	public UIButton buyBtn;

    private BackpackSalePropSlot mSaleSelect;

    /// <summary>
    /// Setting this moves the highlight from the old slot to the new one and fills the detail pane;
    /// null hides the pane. The name and detail labels are ellipsized when their processed text is
    /// shorter than the full text, and the detail button shows only then, so the full text stays
    /// reachable. Buy is enabled when the discounted price from GameData.GetOffPrice fits the gold
    /// coins, and refresh affordability is rechecked on every set, including null.
    /// </summary>
    public BackpackSalePropSlot SelectSale
    {
        get { return mSaleSelect; }
        set
        {
            if (mSaleSelect != null)
            {
                mSaleSelect.selected.gameObject.SetActive(false);
            }
            mSaleSelect = value;
            if (value != null)
            {
                value.selected.gameObject.SetActive(true);
                bool isDetailExist = false;
                detailObj.SetActive(true);
                detailSprite.spriteName = value.propAttr.spriteName;
                detailNameLabel.text = value.propAttr.name;
                if (detailNameLabel.text.Length > detailNameLabel.processedText.Length)
                {
                    isDetailExist = true;
                    detailNameLabel.SetDisplayTextWithElipsis();
                }
                detailLabel.text = value.propAttr.GetDisplayDetailWithCount();
                int offPrice = GameData.GetOffPrice(value.propAttr.GetSalePrice());
                detailPriceLabel.text = offPrice.ToString();
                detailSoulLabel.text = value.propAttr.GetFullCost().ToString();

                if (detailLabel.text.Length > detailLabel.processedText.Length)
                {
                    isDetailExist = true;
                    detailLabel.SetDisplayTextWithElipsis();
                }
                detailBtn.gameObject.SetActive(isDetailExist);

                buyBtn.isEnabled = offPrice <= GameData.userProperty.goldCoins;
            }
            else
            {
                detailObj.SetActive(false);
            }
            CheckRefreshCoinEnough();
        }
    }

    /// <summary>
    /// Static, so once set it outlives this panel instance; reopening then keeps the current stock
    /// and only clears the selection.
    /// </summary>
    public static bool isInited = false;
    /// <summary>
    /// Gold price of one refresh; shown on refreshMoneyLabel, checked by CheckRefreshCoinEnough and
    /// charged by OnRefreshClick.
    /// </summary>
    private int refreshCost = 200;
	public void Init()
	{
		gameObject.SetActive(true);
		if (!isInited) {
			isInited = true;

            refreshMoneyLabel.text = refreshCost.ToString();
            RefreshList();
		}
		else {
            refreshMoneyLabel.text = refreshCost.ToString();
			SelectSale = null;
		}
        // At level 1 or above the refresh button is hidden and the item list moves up 20 units
        // into its place; otherwise the button shows and the list sits at the origin.
        if (GameData.GetCurrentLevel() >= 1)
        {
            refreshBtn.gameObject.SetActive(false);
            itemListObj.transform.localPosition = new Vector3(0, 20, 0);
        }
        else
        {
            refreshBtn.gameObject.SetActive(true);
            itemListObj.transform.localPosition = new Vector3(0, 0, 0);
        }
	}

    /// <summary>
    /// Clears the selection first, then fills the slots in order from GetPropFromLocal and hides
    /// slots past the end of that list. Entries rebuilt from PlayerPrefs may be null, which
    /// FitByAttr shows as an empty slot.
    /// </summary>
    private void RefreshList()
    {
        SelectSale = null;

        List<PropAttribute> saleProps =  GetPropFromLocal();
        for (int i = 0; i < saleList.Length; i++)
        {
            if (i >= saleProps.Count)
            {
                saleList[i].gameObject.SetActive(false);
                continue;
            }
            else
            {
                saleList[i].gameObject.SetActive(true);
            }
            BackpackSalePropSlot equip = saleList[i];
            equip.propAttr = saleProps[i];
            equip.FitByAttr();
        }
    }

    private void CheckRefreshCoinEnough()
    {
        refreshBtn.isEnabled = GameData.userProperty.goldCoins >= refreshCost;
    }

	#region button
	/// <summary>
	/// Buys the selected prop at the discounted price through PropUIManager.AddProp and charges the
	/// coins, but leaves the slot and its saved type as they are. A missing selection, too few
	/// coins or a refused AddProp plays the error sound.
	/// </summary>
	public void OnSwitchClick()
	{
        int realCost = (SelectSale != null && SelectSale.propAttr != null) ? GameData.GetOffPrice(SelectSale.propAttr.GetSalePrice()) : 0;
        if (SelectSale == null
            || SelectSale.propAttr == null
            || GameData.userProperty.goldCoins < realCost)
		{
			Singleton2Mono<AudioManager>.GetInstance().PlayWrong();
		}
        else if (PropUIManager.AddProp(SelectSale.propAttr, 0))
		{
            GameData.userProperty.goldCoins -= realCost;
            BackpackInit.Instance.RefreshAttrbuite();
        }
		else
		{
			Singleton2Mono<AudioManager>.GetInstance().PlayWrong();
		}
	}

    /// <summary>
    /// Charges refreshCost, sets the refresh flag so GetPropFromLocal draws a new set (it clears
    /// the flag again), and saves the user data. RefreshList sets SelectSale to null, which reruns
    /// CheckRefreshCoinEnough, so with 350 coins a refresh leaves 150 and the button is disabled at
    /// once.
    /// </summary>
    public void OnRefreshClick()
    {
        if (GameData.userProperty.goldCoins >= refreshCost)
        {
            GameData.userProperty.goldCoins -= refreshCost;
            BackpackInit.Instance.RefreshAttrbuite();
            SetRefresh(true);
            RefreshList();
            GameData.userProperty.UpdateDataToDb();
        }
        else
        {
            Singleton2Mono<AudioManager>.GetInstance().PlayWrong();
        }
    }

	/// <summary>
	/// Buys the selected prop: the discounted price is checked against the coins, the prop goes to
	/// PropUIManager.AddProp, and only on success are the coins charged and the slot emptied.
	/// Failures play the error sound, with a toast for a full prop bag or too few coins. The user
	/// data is saved to the database on every path, even when nothing was bought.
	/// </summary>
	public void OnBuyPropClick()
	{
		if (SelectSale != null)
		{
            int realCost = GameData.GetOffPrice(SelectSale.propAttr.GetSalePrice());
			if (GameData.userProperty.goldCoins >= realCost)
			{
                if (PropUIManager.AddProp(SelectSale.propAttr, 0))
				{
                    // The stock is saved only at level 0 (see GetPropFromLocal), so there the
                    // bought slot's stored type is reset to eUnknow and it is rebuilt empty next
                    // time; the loop finds the slot's index in saleList.
                    if (GameData.GetCurrentLevel() <= 0)
                    {
                        int index = 0;
                        for (index = 0; index < saleList.Length; index++)
                        {
                            if (saleList[index] == SelectSale)
                            {
                                break;
                            }
                        }
                        SavePropTypeToLocal(index, PropType.eUnknow);
                    }
                    // The attribute here is the entry taken from GameData.propMap itself, not a
                    // copy held by the slot.
                    SelectSale.propAttr.UpdatePrice();
                    GameData.userProperty.goldCoins -= realCost;
                    BackpackInit.Instance.RefreshAttrbuite();
					// Clearing propAttr before FitByAttr makes the slot show the none sprite and
					// hide its highlight; dropping the selection then hides the detail pane.
					SelectSale.propAttr = null;
					SelectSale.FitByAttr();
                    SelectSale = null;
				}
				else
				{
                    Singleton2Mono<AudioManager>.GetInstance().PlayWrong();
					CommonTooltip.Instance.ShowToast(Localization.Get("at_prop_full"),3,false);
				}
			}
			else
			{
                Singleton2Mono<AudioManager>.GetInstance().PlayWrong();
                CommonTooltip.Instance.ShowToast(Localization.Get("at_no_enough_money"),3,false);
			}

		}
		else
		{
			Singleton2Mono<AudioManager>.GetInstance().PlayWrong();
        }
        GameData.userProperty.UpdateDataToDb();
	}

    public void OnExitBtnClick()
    {
        BackpackInit.Instance.Close(true);
    }

    /// <summary>
    /// Opens the shared tooltip with the full, unshortened name and detail text, so the detail
    /// button reveals what SelectSale ellipsized; the last value is GetFullCost, the same one shown
    /// in detailSoulLabel.
    /// </summary>
    public void OnDetailClick()
    {
        if (SelectSale != null)
        {
            int offPrice = GameData.GetOffPrice(SelectSale.propAttr.GetSalePrice());
            CommonTooltip.Instance.ShowBackpackItemDetail(true,
                SelectSale.goods.atlas,
                SelectSale.goods.spriteName,
                SelectSale.propAttr.name,
                SelectSale.propAttr.GetDisplayDetailWithCount(),
                true,
                offPrice,
                false,
                SelectSale.propAttr.GetFullCost()
                );
        }
    }
    #endregion

    #region refresh
    /// <summary>
    /// Returns one entry per sale slot. When the refresh flag is set, or at level 1 or above, it
    /// draws props from every sellable entry of GameData.propMap, saves each pick's type to
    /// PlayerPrefs only at level 0, and clears the flag. Otherwise it rebuilds the saved set: each
    /// slot's stored type name is parsed back to PropType and looked up in propMap, and eUnknow,
    /// which is also the default for a missing key, yields a null entry.
    /// </summary>
    private List<PropAttribute> GetPropFromLocal()
    {
        if (ShouldRefresh() ||  GameData.GetCurrentLevel() >= 1)
        {
            List<PropAttribute> fullList = new List<PropAttribute>();
            foreach (PropAttribute attr in GameData.propMap.Values)
            {
                if (attr.canSell)
                {
                    fullList.Add(attr);
                }
            }
            List<PropAttribute> random = new List<PropAttribute>();
            for (int i = 0; i < saleList.Length; i++)
            {
                // Each pick is removed from the pool, so no prop appears twice; with 5 sellable
                // props and 3 slots the pool shrinks 5, 4, 3 and Random.Range draws from 0..4,
                // 0..3, then 0..2.
                int index = Random.Range(0, fullList.Count);
                random.Add(fullList[index]);
                if (GameData.GetCurrentLevel() == 0)
                {
                    SavePropTypeToLocal(i, fullList[index].type);
                }
                fullList.RemoveAt(index);
            }
            SetRefresh(false);
            return random;
        }
        else
        {
            List<PropAttribute> result = new List<PropAttribute>();
            for (int i = 0; i < saleList.Length; i++)
            {
                string typeStr = PlayerPrefs.GetString("prop_shop_prop_" +i, "eUnknow");
                PropType type =  (PropType)System.Enum.Parse(typeof(PropType), typeStr);
                if (type == PropType.eUnknow)
                {
                    result.Add(null);
                }
                else
                {
                    result.Add(GameData.propMap[type]);
                }
            }
            return result;
        }
    }

    /// <summary>
    /// The key is the fixed prefix plus the slot index, matching the reads in GetPropFromLocal; the
    /// enum name is stored as text so Enum.Parse can restore it.
    /// </summary>
    private void SavePropTypeToLocal(int i, PropType type)
    {
        PlayerPrefs.SetString("prop_shop_prop_" + i, type.ToString());
    }

    /// <summary>
    /// Stored as 1 or 0 under one PlayerPrefs key; static, so a reroll can be requested without a
    /// panel instance.
    /// </summary>
    public static void SetRefresh(bool refresh)
    {
        PlayerPrefs.SetInt("prop_shop_prop_refresh", refresh ? 1 : 0);
    }

    /// <summary>
    /// Defaults to true when the key was never written, so the first GetPropFromLocal call draws a
    /// fresh set.
    /// </summary>
    public static bool ShouldRefresh()
    {
        return PlayerPrefs.GetInt("prop_shop_prop_refresh", 1) == 1;
    }
    #endregion

    // IJoyStickPanel
    public void OnEnable()
    {
        // Registration here is paired with UnRegistPanel in OnDisable, so the panel takes joystick
        // input only while enabled.
        GameControl.GetInstance().RegistPanel(this, JoyStickPanelPriority.eBackpack);
        
    }

    public void OnDisable()
    {
        GameControl.GetInstance().UnRegistPanel(this);
    }

    /// <summary>
    /// B closes the whole backpack, the same as OnExitBtnClick; other buttons are ignored here.
    /// </summary>
    public void ProcessJoyStickInput()
    {
        if (GameControl.GetInstance().GetButtonDown(JoyStickControl.B) != 0)
        {
            BackpackInit.Instance.Close(true);
            return;
        }
    }
}
