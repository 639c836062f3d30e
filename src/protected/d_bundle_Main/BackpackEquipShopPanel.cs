/*
 * Runs an equipment shop page inside the backpack. It fills a fixed set of sale slots with
 * randomly drawn equipment, lets the player select one to see its tip, and charges gold to redraw
 * the stock. On level 0 the drawn stock is saved in PlayerPrefs, one key per slot, and reused
 * until a paid refresh sets the refresh flag. On later levels a new stock is drawn every time the
 * list is built. The static isInitialed flag stays set for every later instance, so only the first
 * Init builds the list and picks a greeting, and later calls only clear the selection.
 */
using System.Collections.Generic;
using UnityEngine;

public class BackpackEquipShopPanel : RSKPanel, IJoyStickPanel
{
	//static
	public static bool isInitialed = false;
    //NGUI
    public UILabel sayLabel;
    public UIButton switchBtn;
    public GameObject equipListObj;
    public UILabel moneyLabel;
    //data
	public List<BackpackSaleEquipSlot> equipSlotList = new List<BackpackSaleEquipSlot>();
	
	BackpackSaleEquipSlot mSelectedSlot;
	/// <summary>
	/// Gold charged per refresh. It is shown in moneyLabel and compared with goldCoins to enable
	/// switchBtn.
	/// </summary>
	int refreshCost = 200;
	//property
	public BackpackSaleEquipSlot Selected
	{
		get
		{
			return mSelectedSlot;
		}
		set
		{
			// The old highlight is hidden first. A null value or a slot with no existing equipment
			// counts as no selection: mSelectedSlot is reset to null, the tip is hidden and the
			// backpack's click state is cleared.
			if (mSelectedSlot != null)
			{
				mSelectedSlot.selected.gameObject.SetActive (false);
			}
			mSelectedSlot = value;
			if (value != null && BackpackSlot.IsEquipExist(value.attr))
			{
				value.selected.gameObject.SetActive(true);
				BackpackInit.Instance.ShowEquipTip(true, null, value.attr);
			}
			else
			{
				mSelectedSlot = null;
				BackpackInit.Instance.ShowEquipTip(false, null, null);
				BackpackSlot.SetClickSlotNone();
			}
			// Rechecked on every selection change, so switchBtn follows the current gold.
			CheckRefreshCoinEnough();
		}
	}
	//life time

	public void Init()
	{
        gameObject.SetActive(true);
		if (!isInitialed)
		{
			isInitialed = true;
            moneyLabel.text = refreshCost.ToString();
            RefreshList();
            InitSayLabel();
		}
		else
		{
			Selected = null;
		}
        // From level 1 on, switchBtn is hidden and the list sits at y 96 instead of y 76.
        if (GameData.GetCurrentLevel() >= 1)
        {
            switchBtn.gameObject.SetActive(false);
            equipListObj.transform.localPosition = new Vector3(-125, 96, 0);
        }
        else
        {
			switchBtn.gameObject.SetActive(true);
			equipListObj.transform.localPosition = new Vector3(-125, 76, 0);
        }
	}
    void InitSayLabel()
    {
        if (GameData.GetCurrentLevel() >= 1)
        {
            sayLabel.text = Localization.Get("bp_equip_shop_say_4");
        }
        else {
            // Integer Random.Range excludes the upper bound, so one of keys 1 to 3 is picked. Key
            // 4 is used only from level 1 on.
            sayLabel.text = Localization.Get("bp_equip_shop_say_" + Random.Range(1,4));
        }
    }
    //my
    void RefreshList()
    {
        List<EquipAttribute> equipList = GetEquipFromLocal();
        // Slots beyond the returned list are set to null and shown empty. Every slot is redrawn,
        // and then the selection is cleared.
        for (int i = 0; i < equipSlotList.Count; i++)
        {
            if (i < equipList.Count)
            {
                equipSlotList[i].attr = equipList[i];
            }
            else
            {
                equipSlotList[i].attr = null;
            }
            equipSlotList[i].RefreshSlotByEquipAttr(true);
        }
        Selected = null;
    }
    //ui
    public void OnRefreshClick()
    {
        if (GameData.userProperty.goldCoins >= refreshCost)
        {
            // SetRefresh(true) comes before RefreshList so that GetEquipFromLocal draws a new
            // stock instead of loading the saved one. UpdateDataToDb then stores the reduced
            // balance.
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
    void CheckRefreshCoinEnough()
    {
        switchBtn.isEnabled = GameData.userProperty.goldCoins >= refreshCost;
    }
    public void OnExitBtnClick()
    {
        BackpackInit.Instance.Close(true);
    }
    //1tutorial 2init data from local 3manual refresh
    List<EquipAttribute> GetEquipFromLocal()
    {
        // Level 0 reuses the saved stock unless the refresh flag is set. Any other level always
        // draws anew.
        bool isTutorial = GameData.GetCurrentLevel() == 0;
        //refresh shop
        if (ShouldRefresh() || !isTutorial)
        {
            //1get attr from database
            List<EquipAttribute> tempList = null;
            if (isTutorial)
            {
                tempList = TreasureManager.GetRandomEquipListByQuality(EquipQuality.eNormal, 8);
            }
            else
            {
                tempList = TreasureManager.GetRandomEquipListByQuality(EquipQuality.eMagic, 8);
                // About a 12% chance. The first magic item is dropped and one rare item is
                // inserted. With 7 items left, Random.Range(0, 6) places it at index 0 to 5.
                if (Random.Range(0f, 1f) <= 0.12)
                {
                    List<EquipAttribute> uniqueList = TreasureManager.GetRandomEquipListByQuality(EquipQuality.eRare, 1);
                    tempList.RemoveAt(0);
                    tempList.Insert(Random.Range(0, tempList.Count - 1), uniqueList[0]);
                }
            }
            //2random equip from list, and save it
            List<EquipAttribute> resultList = new List<EquipAttribute>();
            // Draws without replacement, since each pick is removed from tempList. This requires
            // no more slots than the 8 drawn items; otherwise Random.Range(0, 0) returns 0 and
            // indexing the empty list throws.
            for (int i = 0; i < equipSlotList.Count; i++)
            {
                int tempIndex = Random.Range(0, tempList.Count);
                resultList.Add(tempList[tempIndex]);
                if (isTutorial)
                {
                    // Only the level 0 stock is saved, because the loading branch below is only
                    // reached on level 0.
                    SaveEquipAttrToLocal(i, tempList[tempIndex]);
                }
                tempList.RemoveAt(tempIndex);
            }
            // Clearing the flag makes the next level 0 call load the saved stock.
            SetRefresh(false);
            return resultList;
        }
        else
        {
            List<EquipAttribute> resultList = new List<EquipAttribute>();
            for (int i = 0; i < equipSlotList.Count; i++)
            {
                // A slot whose saved entry does not convert to an EquipAttribute gets null and is
                // shown empty.
                string tempXmlString = PlayerPrefs.GetString("equip_shop_equip_" + i, string.Empty);
                EquipAttribute attr = XmlWork.Convert2Obj<EquipAttribute>(tempXmlString);
                if (attr == null)
                {
                    resultList.Add(null);
                }
                else
                {
                    resultList.Add(attr);
                }
            }
            return resultList;
        }
    }
    public void SaveEquipAttrToLocal(int i, EquipAttribute attr)
    {
        PlayerPrefs.SetString("equip_shop_equip_" + i, XmlWork.Convert2String<EquipAttribute>(attr));
    }
    public static void SetRefresh(bool refresh)
    {
        PlayerPrefs.SetInt("equip_shop_equip_refresh", refresh ? 1 : 0);
    }
    public static bool ShouldRefresh()
    {
        // Defaults to 1 when the key was never written, so the first visit draws a stock.
        int i = PlayerPrefs.GetInt("equip_shop_equip_refresh", 1);
        return i == 1;
    }

    public void OnEnable()
    {
        // Registration follows the enabled state, so joystick input reaches the panel only while
        // it is active.
        GameControl.GetInstance().RegistPanel(this, JoyStickPanelPriority.eBackpack);
    }

    public void OnDisable()
    {
        GameControl.GetInstance().UnRegistPanel(this);
    }

    public void ProcessJoyStickInput()
    {
        if (GameControl.GetInstance().GetButtonDown(JoyStickControl.B) != 0.0f)
        {
            BackpackInit.Instance.Close(true);
            return;
        }
    }
}
