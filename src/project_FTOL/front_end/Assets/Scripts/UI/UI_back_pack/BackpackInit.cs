/*
 * Builds and drives the backpack UI as one instance kept alive across scene loads, showing either
 * the plain backpack or one of several shop and crafting panels. The Instance getter loads the
 * prefab, then calls Init and Reset before returning, so the equipment and item slot lists are
 * filled from the current hero before Show runs. Show picks a mode, gets the matching panel under
 * root, and refreshes slots, attributes and rune stones. It then moves the item grid and
 * subscribes to hero attribute changes. Close removes that subscription and calls Reset, which
 * puts the mode back to eBackpack and hides every panel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BackpackInit : MonoBehaviour
{ 
    /// <summary>
    /// Resource paths of the mode panels. Each path is also the key under which AddRSKPanel stores
    /// the panel in mBackPanels, and the same string is passed to RSKPanel.GetPanel to find that
    /// panel again.
    /// </summary>
    public static string runeStonePanel = "backpack/runestone_meger_panel";
    public static string equipShopPanel = "backpack/equip_shop_panel";
    public static string propShopPanel = "backpack/item_change_panel";
    public static string tatooPanel = "backpack/tatoo_panel";
    public static string skillShop = "backpack/skill_by_panel";

    /// <summary>
    /// Parent transform under which AddRSKPanel places the mode panels.
    /// </summary>
    public Transform root;
    public GameOverCameraFx cameraFx;
    public GameObject backColliderPanel;  // 背包背后禁止操作UI的面板

    //pages
    public GameObject backpackPanel;  
    public GameObject personalPanel;  
    public GameObject fxPanel;    //全屏属性变化动画面板    
    public UILabel coinLabel;
    public UILabel keyLabel;

    //tooltip
    public CommonTooltipEquipTip equipTip;  // 装备
    
    //背包slot
    public GameObject bagScrollView;
    
    
    //按钮
    public BackpackSwitchButtons switchBtn1;  // 背包下方按钮组
    public BackpackSwitchButtons switchBtn2;


    //顶部
    public GameObject topBar;
    public UILabel topBarFloorLabel;
    public UISprite dungeonProgress;  //地牢进度
    public UISprite unlockHero3;
    public UISprite maxLevelSprite;
    public UISprite endlessSprite;

    //面板
    private Dictionary<string, RSKPanel> mBackPanels = new Dictionary<string, RSKPanel>();

    /// <summary>
    /// Current mode. Show sets it and Reset puts it back to eBackpack; AdjustBagPosition and
    /// OnHeroAttributeChange branch on it.
    /// </summary>
    public BackpackType type = BackpackType.eBackpack;

    /// <summary>
    /// Index of the visible bag page, written only through selectBag.
    /// </summary>
    private int currentBagNum;                //当前背包页号

    /// <summary>
    /// Indexed by global slot position (page * rows * cols + row * cols + col) and filled by
    /// InitBags. Entries at or beyond GameMacro.backpackSlotNum exist but have a null attr and draw
    /// as locked.
    /// </summary>
    [HideInInspector]
    public List<BackpackItemSlot> itemSlotList = new List<BackpackItemSlot>();  //背包格子包含的列表
    /// <summary>
    /// Indexed by the integer value of each slot's slotType and sized to GameMacro.equipSlotNum.
    /// Indexes with no matching child under equipPanel stay null, which is why the loops over it
    /// check each entry.
    /// </summary>
    [HideInInspector]
    public List<BackpackEquipSlot> equipSlotList = new List<BackpackEquipSlot>();  //已装备格子包含的列表

    //背包五维列表
    public List<BackpackAttrbuite> attrList = new List<BackpackAttrbuite>();

    //符石列表
    public List<RuneStoneInBackpack> runeStoneList = new List<RuneStoneInBackpack>();
    
   
	
	
	/// <summary>
	/// One empty child GameObject per bag page, added by InitBags in page order; selectBag
	/// activates exactly one of them.
	/// </summary>
	[HideInInspector]
	public List<GameObject> bags = new List<GameObject>();    //每个背包页（赋值）
	
	[HideInInspector]
	public bool isOpen;                                      //背包是否已经打开

    /// <summary>
    /// Set either by Awake for the first instance that wakes, or by the Instance getter when it
    /// loads the prefab.
    /// </summary>
    protected static BackpackInit mInstance;

    /// <summary>
    /// Returns the current instance without creating one, so it can be null before any backpack
    /// exists. The Instance property instead builds the backpack on first use.
    /// </summary>
    public static BackpackInit GetInstance()
    {
        return mInstance;
    }

    public static BackpackInit Instance
    {
        get
        {
            if (mInstance == null)
            {
                // First access loads the prefab, keeps it across scene loads and initialises it
                // closed. This makes the getter expensive once and cheap afterwards.
                GameObject backpackPrefab = Resources.Load(GameData.GetRootPrefabPath("back_pack_new"), typeof(GameObject)) as GameObject;
                GameObject obj = GameObject.Instantiate(backpackPrefab);
                mInstance = obj.GetComponent<BackpackInit>();
                DontDestroyOnLoad(obj);

                // Init must run before Reset, because Reset calls AdjustBagPosition, which places
                // every entry of itemSlotList; with an empty list nothing would be laid out.
                // Reset(false) also starts the backpack with the top bar hidden.
                mInstance.Init();
                mInstance.Reset(false);
            }

            return mInstance;
        }
    }

    void Awake()
    {
        // Only the first instance that wakes is kept and survives scene loads. Any later copy
        // destroys its own GameObject, so the backpack hierarchy never exists twice.
        if (mInstance == null)
        {
            mInstance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }

    public int selectBag
    {
        set
        {
            //隐藏当前背包
            currentBagNum = value;
            // Shows only the page whose index equals the value and hides the rest. The value is
            // stored without a range check, so an index outside 0..bags.Count-1 hides every page.
            for (int i = 0; i < bags.Count; i++)
            {
                bags[i].SetActive(i == currentBagNum);
            }
        }
        get
        {
            return currentBagNum;
        }
    }


    /********************************************************
     * Function: 展现背包
     * Input:
     * Output:
     * Description:
     * Return:
     ********************************************************/
    public void Show(BackpackType tp)
    {
        // Activates the input blocker behind the backpack and then sets the mode. Only eBackpack
        // shows the backpack and personal panels; each other listed mode hides both, gets its own
        // panel from the path and calls Init on it. A mode with no case leaves both panels as they
        // were.
        backColliderPanel.SetActive(true);
        type = tp;
        switch (tp)
        {
            case BackpackType.eBackpack:
                backpackPanel.gameObject.SetActive(true);
                personalPanel.SetActive(true);
                switchBtn1.RefreshDisplay();
                break;
            case BackpackType.eEquipShop:
                backpackPanel.gameObject.SetActive(false);
                personalPanel.SetActive(false);
                var equipShop = AddRSKPanel<BackpackEquipShopPanel>(equipShopPanel);
                equipShop.Init();
                break;
            case BackpackType.ePropShop:
                backpackPanel.gameObject.SetActive(false);
                personalPanel.SetActive(false);
                var propShop = AddRSKPanel<BackpackPropShopPanel>(propShopPanel);
                propShop.Init();
                break;
            case BackpackType.eFurnaceRuneStone:
                backpackPanel.gameObject.SetActive(false);
                personalPanel.SetActive(false);
                var furanceRuneStoneShop = AddRSKPanel<BackpackFuranceRuneStonePanel>(runeStonePanel);
                furanceRuneStoneShop.Init();
                break;
            //刺青
            case BackpackType.eTatoo:
                backpackPanel.gameObject.SetActive(false);
                personalPanel.SetActive(false);
                var tattoo = AddRSKPanel<BackpackTatooPanel>(tatooPanel);
                tattoo.Init();
                break;
            case BackpackType.eSkillShop:
                backpackPanel.gameObject.SetActive(false);
                personalPanel.SetActive(false);
                var skillBy = AddRSKPanel<BackpackSkillShopPanel>(skillShop);
                skillBy.Init();
                break;
        }
        
        // This order matters: slots and attributes are refreshed first, then rune stone numbers,
        // and then AdjustBagPosition. For the shop modes, AdjustBagPosition looks up the panel
        // obtained in the switch, so it has to run after the switch.
        RefreshAll();//刷新物品
        RefreshRuneStoneNumberByAttr();
        
        AdjustBagPosition();//位置
        
        isOpen = true;

        // Hero.curHero must be set here, since Show uses it without a null check, unlike Close and
        // Reset; Reset puts the plain bag sprite back.
        Hero.curHero.bagBtn.normalSprite = "bag_btn_close";

        // Show and Close must be paired. Each Show adds one handler and only Close removes one, so
        // a second Show without Close would make the handler run twice per change.
        Hero.curHero.onHeroAttributeChange += OnHeroAttributeChange;
    }

    T AddRSKPanel<T>(string path) where T : RSKPanel
    {
        // Gets a panel of type T for the path under root from RSKPanel.AddPanelTo and records it
        // by path. A null or empty path returns null and stores nothing, so mBackPanels never
        // receives a null value from here.
        if (!string.IsNullOrEmpty(path))
        {
            T panel = RSKPanel.AddPanelTo<T>(path, root);
            mBackPanels[path] = panel;
            return panel;
        }
        return null;
    }

    void OnHeroAttributeChange()
    {
        // Acts only in skill shop mode. It takes the hero's total attributes (eGetAll) and passes
        // them to the skill shop panel, which is found by the same path Show used, so skill
        // availability tracks attribute changes while the shop is open.
        if (type == BackpackType.eSkillShop)
        {
            var attr = Hero.GetCurHero().GetTotalAttrVal(AttrOperateAction.eGetAll);
            var skillPanel = RSKPanel.GetPanel<BackpackSkillShopPanel>(skillShop);
            skillPanel.RefreshSkillAvailableByHeroAttribute(attr);
        }
    }

    /********************************************************
    * Function: 关闭背包
    * Input:
    * Output:
    * Description:
    * Return:
    ********************************************************/
    public void Close(bool withSound = true)
    {
        // The close sound is optional, so callers can close silently.
        if (withSound)
        {
            Singleton2Mono<AudioManager>.GetInstance().PlayCloseBackpack();
        }

        HeadUI.ResetUIState();
        
        // Passing the top bar's current visibility keeps it as it is, since Reset otherwise sets
        // the top bar from its argument.
        Reset(topBar.activeSelf);          //重置属性
        
        if (Hero.curHero != null)
        {
            Hero.curHero.onHeroAttributeChange -= OnHeroAttributeChange;
        }
    }

    /********************************************************
     * Function: 重置关闭背包后背包属性
     * Input:
     * Output:
     * Description:
     * Return:
     ********************************************************/
    public void Reset(bool withTopBar)
    {
        // Returns the backpack to its closed state. The mode is set to eBackpack before
        // AdjustBagPosition so that the item grid goes back under backpackPanel with the backpack
        // layout. The tooltip, slot selection, both main panels and every stored mode panel are
        // then hidden.
        isOpen = false;
        type = BackpackType.eBackpack;
        AdjustBagPosition();
        
        //背包按钮
        if (Hero.curHero != null)
        {
            Hero.curHero.bagBtn.normalSprite = "bag_btn";
        }
        backColliderPanel.SetActive(false);
        equipTip.gameObject.SetActive(false);
        BackpackSlot.SetClickSlotNone();
        backpackPanel.gameObject.SetActive(false);
        personalPanel.SetActive(false);

        foreach (var panel in mBackPanels)
        {
            // AddRSKPanel never stores null, so this check catches stored panels whose Unity
            // objects have been destroyed, because those compare equal to null.
            if (panel.Value != null)
            {
                panel.Value.gameObject.SetActive(false);
            }
        }

        topBar.SetActive(withTopBar);   // reset method isn't called when dungeon restart
    }

    /********************************************************
    * Function: 初始化, 包括背包本身，背包装备，背包8个包的格子
     * 【dummy】装备没获得时也显示
    * Input:
    * Output:
    * Description:
    * Return:             返回的未选装备改变
    ********************************************************/
    public void Init()
    {
        // Hides the input blocker, binds the equipment slots, and then builds every bag page and
        // item slot. Both steps read Hero.GetCurHero(), so a current hero must exist before the
        // backpack is first created.
        backColliderPanel.SetActive(false);

        InitPersonalPanel();

        //生成背包格子
        InitBags();
    }

    /********************************************************
    * Function: 刷新背包属性
    * Input:
    * Output: 
    * Description:
    * Return:
    ********************************************************/
    public void RefreshAttrbuite()
    {
        // Each attribute row fits itself to the current hero, rune stone numbers are redrawn, and
        // the coin and key labels are copied from GameData.
        for (int i = 0; i < attrList.Count; i++)
        {
            attrList[i].FitByType(Hero.GetCurHero());
        }
        RefreshRuneStoneDisplayNumber();
        coinLabel.text = GameData.userProperty.goldCoins.ToString();
        keyLabel.text = GameData.userKeys.ToString();
    }

    /********************************************************
     * Function: 刷新装备格子
     * Input:
     * Output:
     * Description:
     * Return:
     ********************************************************/
    public void RefreshEquipList()
    {
        //装备格子刷新
        for (int i = 0; i < equipSlotList.Count; i++)
        {
            // Slot i reads hero.equipList[i]. This relies on InitPersonalPanel storing each slot
            // at its slotType index; null entries, meaning no slot of that type, are skipped.
            BackpackEquipSlot equip = equipSlotList[i];
            if (equip != null)
            {
                //从Hero中读取装备，用于刷新
                equip.attr = Hero.GetCurHero().equipList[i];
                equip.RefreshSlotByEquipAttr();
            }
        }
        // The entry at index 6 gets an extra refresh with true as its argument. Like
        // InitPersonalPanel, this needs equipSlotList to have at least seven entries.
        BackpackEquipSlot tattooSlot = equipSlotList[6];
        if (tattooSlot != null)
        {
            tattooSlot.RefreshSlotByEquipAttr(true);
        }
     }


    /********************************************************
     * Function: 刷新背包格子
     * Input:
     * Output: 
     * Description:
     * Return:
     ********************************************************/
    public void RefreshItemList()
    {
        for (int i = 0; i < itemSlotList.Count; i++)
        {
            // Only the first GameMacro.backpackSlotNum slots are bound to hero.itemList; the
            // locked slots after them keep the null attr that InitBags gave them. For example,
            // with 60 slots and backpackSlotNum at 40, slots 40 to 59 are skipped.
            if (i >= GameMacro.backpackSlotNum)
            {
                break;
            }

            BackpackItemSlot item = itemSlotList[i];
            //从Hero中读取装备，用于刷新
            item.attr = Hero.GetCurHero().itemList[i];
            item.RefreshSlotByEquipAttr(); 
        }
    }

    public void RefreshRuneStoneDisplayNumber()
    {
        // Redraws each rune stone's displayed number; it runs from RefreshAttrbuite, while
        // RefreshRuneStoneNumberByAttr below runs from Show after RefreshAll.
        for (int i = 0; i < runeStoneList.Count; i++)
        {
            var curItem = runeStoneList[i];
            curItem.RefreshDisplayRuneNum();
        }
    }

    public void RefreshRuneStoneNumberByAttr()
    {
        for (int i = 0; i < runeStoneList.Count; i++)
        {
            var curItem = runeStoneList[i];
            curItem.FitByType();
        }
    }

    /********************************************************
     * Function: 刷新背包格子与装备格子
     * Input:
     * Output: 
     * Description:
     * Return:
     ********************************************************/
    public void RefreshAll()
    {
        // Rebinds both slot grids from the hero's lists and then redraws attributes, rune numbers
        // and currency labels.
        RefreshEquipList();
        RefreshItemList();
        RefreshAttrbuite();
    }

    /********************************************************
     * Function: 初始化背包装备格子
     * Input:
     * Output:
     * Description:
     * Return:             返回的装备列表
     ********************************************************/
    void InitPersonalPanel()
    {
        // Pre-fills the list with nulls so that children can be stored at their slotType index in
        // any order. Each BackpackEquipSlot child of equipPanel is bound to hero.equipList at that
        // index; if two children share a slotType, the later one wins.
        equipSlotList.Clear();
        for (int i = 0; i < GameMacro.equipSlotNum; i++)
        {
            equipSlotList.Add(null);
        }

        Transform equipPanel = personalPanel.transform.Find("equipPanel");
        foreach (Transform ep in equipPanel)
        {
            var slot = ep.GetComponent<BackpackEquipSlot>();
            if (slot)
            {
                int index = (int)slot.slotType;
                slot.attr = Hero.GetCurHero().equipList[index];
                slot.RefreshSlotByEquipAttr();
                equipSlotList[index] = slot;
            }
        }
        // A slot must exist at index 6 here, or this call fails on a null entry.
        equipSlotList[6].RefreshSlotByEquipAttr(true);
    }

    /********************************************************
     * Function: 初始化背包格子（背包一页的格子）
     * Input:
     * Output:
     * Description:
     * Return:
     ********************************************************/
    public void InitBags()
    {
        itemSlotList.Clear();
        // The total is pages times rows times columns; for example, 3 pages of 4 by 5 give 60
        // entries. The list is pre-filled with nulls so that each slot can be stored at its own
        // computed position.
        int num = GameMacro.backpackNum * GameMacro.backpackSlotRow * GameMacro.backpackSlotCol;
        for (int i = 0; i < num; i++)
        {
            itemSlotList.Add(null);
        }

        Transform trans = bagScrollView.transform;
        var bagSlotPrefab = Resources.Load(GameData.GetUIPrefabPath("itemSlot")) as GameObject;
        //更换背包页
        for (int j = 0; j < GameMacro.backpackNum; j++)
        {
            // Each page is an empty GameObject placed at the scroll view's origin, and its slots
            // become its children.
            var slotBag = new GameObject("bag" + j);
            slotBag.transform.parent = trans;
            slotBag.transform.localScale = Vector3.one;
            slotBag.transform.localPosition = Vector3.zero;
            
            bags.Add(slotBag);

            for (int ii = 0; ii < GameMacro.backpackSlotRow; ii++)
            {
                for (int jj = 0; jj< GameMacro.backpackSlotCol; jj++)
                {
                    var item = GameObject.Instantiate(bagSlotPrefab);
                    item.transform.parent = slotBag.transform;
                    item.transform.localScale = Vector3.one;
                    // The name joins the row and column digits without a separator, so row 1,
                    // column 2 gives "itemSlot12"; the same names repeat on every page.
                    item.name = "itemSlot" + ii.ToString() + jj.ToString();

                    var itemSlot = item.GetComponent<BackpackItemSlot>();
                    // This is the global position. On page 2 with 4 rows of 5, row 1, column 2
                    // gives 2*20 + 1*5 + 2 = 47, which is the same index used in itemSlotList and
                    // hero.itemList.
                    itemSlot.itemPosition = j * GameMacro.backpackSlotRow * GameMacro.backpackSlotCol + ii * GameMacro.backpackSlotCol + jj;

                    //从Hero中读取装备，用于刷新
                    if (itemSlot.itemPosition < GameMacro.backpackSlotNum)
                    {
                        itemSlot.attr = Hero.GetCurHero().itemList[itemSlot.itemPosition];
                    }
                    else
                    {
                        itemSlot.attr = null;
                    }
                    itemSlot.RefreshSlotByEquipAttr();

                    itemSlotList[itemSlot.itemPosition] = itemSlot;
                }
            }
        }
        
        // Shows page 0 and hides the other pages.
        selectBag = 0;
    }

    /********************************************************
     * Function: 调整背包位置
     * Input:
     * Output:
     * Description:
     * Return:
     ********************************************************/
    void AdjustBagPosition()
    {
        // Reparents the shared item grid to the current mode's panel and lays out the slots with
        // per-mode values, plus different values when GameData.IsIOS169 is set. Only eBackpack,
        // eEquipShop and ePropShop are handled; other modes leave the grid where it was. The shop
        // cases look up their panel by path, so Show must have obtained it first.
        Transform trans = bagScrollView.transform;
        switch (type)
        {
            case BackpackType.eBackpack:
                if (GameData.IsIOS169)
                {
                    trans.parent = backpackPanel.transform;
                    trans.localPosition = Vector3.zero;
                    // Here the layout uses the iPhone row and column counts instead of the regular
                    // backpackSlotRow and backpackSlotCol.
                    ItemSlotAdjust(-102, 32, 38, 40, GameMacro.backpackSlotRowIphone, GameMacro.backpackSlotColIphone);
                }
                else
                {
                    trans.parent = backpackPanel.transform;
                    trans.localPosition = Vector3.zero;
                    ItemSlotAdjust(-51, 47, 44, 40, GameMacro.backpackSlotRow, GameMacro.backpackSlotCol);
                }
                break;
            case BackpackType.eEquipShop:
                var equipShop = RSKPanel.GetPanel<BackpackEquipShopPanel>(equipShopPanel);

                trans.parent = equipShop.transform;
                trans.localPosition = Vector3.zero;
                if (GameData.IsIOS169)
                {
                    ItemSlotAdjust(4, 68, 40, 40, GameMacro.backpackSlotRow, GameMacro.backpackSlotCol);
                }
                else
                {
                    ItemSlotAdjust(-21, 74, 40, 40, GameMacro.backpackSlotRow, GameMacro.backpackSlotCol);
                }
                break;
            case BackpackType.ePropShop:
                var propShop = RSKPanel.GetPanel<BackpackPropShopPanel>(propShopPanel);
                trans.parent = propShop.transform;
                trans.localPosition = Vector3.zero;
                if (GameData.IsIOS169)
                {
                    ItemSlotAdjust(4, 68, 40, 40, GameMacro.backpackSlotRow, GameMacro.backpackSlotCol);
                }
                else
                {
                    ItemSlotAdjust(-21, 74, 40, 40, GameMacro.backpackSlotRow, GameMacro.backpackSlotCol);
                }
                break;
        }
    }

    void ItemSlotAdjust(float startX, float startY, float width, float height, int maxRow, int maxCol)
    {
        // Each slot is placed within its page: its = i % (maxRow*maxCol), row = its / maxCol, col
        // = its % maxCol, x = startX + width*col and y = startY - height*row. For example, with
        // (-51, 47, 44, 40, 4, 5), i = 27 gives its 7, row 1 and col 2, so the slot goes to (37,
        // 7). Because of the modulo, every page uses the same positions under its own page object.
        // maxRow*maxCol must not be zero.
        for (int i = 0; i < itemSlotList.Count; i++)
        {
            int its = i % (maxRow * maxCol);
            int rowPosition = its / maxCol;
            int colPosition = its % maxCol;
            itemSlotList[i].transform.localPosition =
                new Vector3(startX + width * colPosition, startY - height * rowPosition, 0);
        }
    }

    public void ShowEquipTip(bool show
                            , EquipAttribute itemSlotAttr
                            , EquipAttribute equipSlotAttr
                            )
    {
        // The tip appears only when show is true and SetEquipAttribute accepts the pair; in every
        // other case it is hidden. The second attribute is the item to compare against, or null.
        if (show)
        {
            if(equipTip.SetEquipAttribute(itemSlotAttr, equipSlotAttr))
            {
                equipTip.gameObject.SetActive(true);
            }
            else
            {
                equipTip.gameObject.SetActive(false);
            }
        }
        else
        {
            equipTip.gameObject.SetActive(false);
        }
    }

    public void OnTattooistClick()
    {
    }

    /********************************************************
     * Function: 根据装备类型，判断哪个装备格子可以佩戴
     * Input:
     * Output:
     * Description: 
     * Return:
     ********************************************************/
    public void CheckEquipTypeAvailable(EquipSlot slotType)
    {
        // Turns on the select sprite of every equipment slot whose own slotType matches, or whose
        // externalSlot list contains the type, and turns it off on the rest. Null entries are
        // skipped.
        for (int i = 0; i < equipSlotList.Count; i++)
        {
            BackpackEquipSlot info = equipSlotList[i];
            if (info)
            {
                if (info.slotType == slotType || info.externalSlot.Contains(slotType))
                {
                    info.selectSprite.gameObject.SetActive(true);
                }
                else
                {
                    info.selectSprite.gameObject.SetActive(false);
                }
            }
        }
    }

    /********************************************************
     * Function: 设置所有装备格子右上角的可用性显示
     * Input:
     * Output:
     * Description: 
     * Return:
     ********************************************************/
    public void SetEquipSlotSelectNone()
    {
        // Turns off the select sprite on every existing equipment slot, undoing
        // CheckEquipTypeAvailable.
        for (int i = 0; i < equipSlotList.Count; i++)
        {
            BackpackEquipSlot info = equipSlotList[i];
            if (info )
            {
                info.selectSprite.gameObject.SetActive(false);
            }
        }
    }

    public void SetLevel(int level)
    {
        // set level 
        topBarFloorLabel.text = level.ToString();

        if (GameData.gameMode == GameMode.eNormal)
        {
            // In normal mode the fill is level divided by the maximum floor. For example, floor 10
            // of 40 gives 0.25, and the marker moves to y = -100 + 0.25 times the bar height.
            float frac = (float)level / GameData.GetGameMaxFloor();
            // set dungeon progress
            dungeonProgress.fillAmount = frac;
            maxLevelSprite.transform.localPosition = new Vector3(-13, -100 + frac * dungeonProgress.height);

            // set unlock hero amount
            if (GameData.sceneMode == SceneMode.eHell)
            {
                // The sprite for the third hero unlock is chosen by sceneMode: eHell, eNightmare,
                // or the default for any other mode.
                unlockHero3.spriteName = "boss_hard_25";
            }
            else if (GameData.sceneMode == SceneMode.eNightmare)
            {
                unlockHero3.spriteName = "boss_normal_20";
            }
            else
            {
                unlockHero3.spriteName = "boss_20";
            }

            unlockHero3.gameObject.SetActive(true);

            endlessSprite.gameObject.SetActive(false);
        }
        else
        {
            // In any mode other than eNormal, the unlock sprite is hidden, the endless sprite is
            // shown, and the marker is parked at the bar's base y of -100.
            unlockHero3.gameObject.SetActive(false);

            endlessSprite.gameObject.SetActive(true);

            maxLevelSprite.transform.localPosition = new Vector3(-13, -100);
        }
    }
}
