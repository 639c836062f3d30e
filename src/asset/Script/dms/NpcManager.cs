/*
 * Decides which NPCs appear on the current floor and places them on free grid cells. PreGenerate
 * picks a distribution row for the floor, walks its NPC list in order and stops once maxNpcs have
 * been placed; each placement goes through a Generate method that raises the shared generatedNpcs
 * counter. preAppearMap holds, per NPC type, the level at which that type last appeared, and it
 * drives both the spacing rule in IsCanAppear and the growing odds in CheckRate.
 * ForceGenerateTradeNpc is a separate path that drops one shop next to the entry without touching
 * these counters.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// NPC出现管理
/// </summary>
class NpcManager
{
    //预出现表
    protected static Dictionary<NpcType, int> preAppearMap;

    public static void InitPreMap() 
    {
        // The map is built only once; later calls keep the stored levels, so UninitPreMap is what
        // resets them. Keys are the NpcType values 0 to 7, and a value of 0 means the type has not
        // appeared yet.
        if (preAppearMap == null) 
        {
            preAppearMap = new Dictionary<NpcType, int>();
            for (int i = 0; i < 8; ++i) 
            {
                preAppearMap.Add((NpcType)i, 0);
            }
        }
    }

    public static void UninitPreMap() 
    {
        // Zeroes every stored level but keeps the map, so the next InitPreMap does not rebuild it.
        if (preAppearMap != null) 
        {
            for (int i = 0; i < 8; ++i) 
            {
                preAppearMap[(NpcType) i] = 0;
            }
        }
    }
        
    /// <summary>
    /// 是否能出现
    /// </summary>
    protected static bool IsCanAppear(NpcAttribute attr)
    {
        //这块只是过滤 防止生成没有的类型
        //只要物品生成前是有状态栏位的  都可以继续生成
        if (attr == null ||
            (NpcType.eSkillTradeNpc == attr.type && SkillUI.GetUsableSlot() == null)
            ) 
        {
            // A skill trader needs a usable skill slot, and a null attribute can never appear.
            return false;
        }
        // Passes if the type never appeared, or if at least intervalMin levels have passed since
        // its last appearance. Example: last seen on level 3 with intervalMin 2 passes on level 5
        // and fails on level 4.
        if (preAppearMap[attr.type] == 0 || (GameData.GetCurrentLevel() - (preAppearMap[attr.type] + attr.intervalMin) >= 0))
        {
            return true;
        }
        return false;
    }
    
    /// <summary>
    /// Shop types placed by GenerateTradeNpc since the last PreGenerate, which clears the list.
    /// </summary>
    public static List<ShopType> generatedShopList = new List<ShopType>();
    
    /// <summary>
    ///加一个概率， 如果npc已经连续几层没有出现
    /// </summary>
    protected static bool CheckRate(float rate, NpcAttribute attr)
    {
        // Levels past the earliest allowed reappearance. When the type has never appeared the
        // stored level is 0, so diff is the current level minus intervalMin.
        int diff = GameData.GetCurrentLevel() - (preAppearMap[attr.type] + attr.intervalMin);
        //几层没有出现 要提升概率， 0.4f
        if (diff > 0) {
            // Each overdue level adds 0.4 to the chance. Example: base 0.1, last seen on 3,
            // intervalMin 2, now level 7 gives diff 2 and a rate of 0.9.
            rate += 0.4f * diff;
        }
        return CommonUtils.CheckRate(rate);
    }

    /// <summary>
    /// 预生产
    /// </summary>
    protected static int maxNpcs = 2;
    /// <summary>
    /// Counts successful placements on this floor; each Generate method raises it only after an
    /// instance was created.
    /// </summary>
    protected static int generatedNpcs = 0;
    public static void PreGenerate() 
    {
        InitPreMap();

        // The counter and the shop list restart here, so this must run before the placements of a
        // new floor.
        generatedNpcs = 0;

        //已经生成过的商店
        generatedShopList.Clear();

        //正常模式下直接根据当前层数获取
        NpcDistributionAttribute npcAppearAttr = null;
        if (GameData.gameMode == GameMode.eNormal) {
            npcAppearAttr = NpcDistributionAttribute.GetByFloor(GameData.GetCurrentLevel());
        } else {
            //无尽模式 前20层与正常模式相同  之后随机获取
            if (GameData.GetCurrentLevel() <= 20) {
                npcAppearAttr = NpcDistributionAttribute.GetByFloor(GameData.GetCurrentLevel());
            } else {
                //这块就是随机让npc资源采用前面某一层的
                var retList = DbObjectBase<NpcDistributionAttribute>.GetAllDataFromDb(false);
                // Past level 20 in non-normal modes, a random stored row is chosen and its
                // minFloor is fed back through GetByFloor, reusing some earlier floor's NPC set.
                if (CommonUtils.IsListValid(retList)) {
                    int randomIndex = Random.Range(0, retList.Count);
                    NpcDistributionAttribute cur = retList[randomIndex];
                    npcAppearAttr = NpcDistributionAttribute.GetByFloor(cur.minFloor);
                }
            }
        }
        foreach (var npcAttr in npcAppearAttr.npcList) 
        {
            //超过表维度数量 则不会产生
            if (generatedNpcs >= maxNpcs) {
                break;
            }
            //产生判断
            //条件1.隔层出现状态位已经可用
            //条件2.概率通过
            bool bCanAppear = false;
            // A tattooist is skipped entirely when god references are banned. The god flag forces
            // it to appear once and is cleared here, so it only covers the next floor.
            if (npcAttr.type == NpcType.eTattooistNpc) { 
                if (GameData.isBanGodRef) { continue; }
                if (GodAttribute.curGod != null && GodAttribute.curGod.isTattooAppearNextFloor)
                { 
                    //纹身师将产生
                    GodAttribute.curGod.isTattooAppearNextFloor = false;
                    preAppearMap[npcAttr.type] = GameData.GetCurrentLevel();
                    bCanAppear = true;
                }
            }
            // A rate of 1 or more bypasses both the random roll and the spacing check.
            if (npcAttr.appearRate >= 1.0f) { 
                bCanAppear = true;
            }
            // The roll runs before the spacing check, so a random number is drawn even when
            // IsCanAppear would reject the type. The level is recorded before placement, so a
            // placement that finds no free cell still counts as an appearance for spacing.
            if (bCanAppear || (CheckRate(npcAttr.appearRate, npcAttr) && IsCanAppear(npcAttr)))
            {
                preAppearMap[npcAttr.type] = GameData.GetCurrentLevel();
                //产生
                switch (npcAttr.type)
                {
                    case NpcType.eEquipTradeNpc:
                        GenerateTradeNpc(ShopType.eEquipShop);
                        break;
                    case NpcType.ePropTradeNpc:
                        GenerateTradeNpc(ShopType.ePropShop);
                        break;
                    case NpcType.eRuneFurnceNpc:
                        GenerateTradeNpc(ShopType.eRuneStoneFurnace);
                        break;
                    case NpcType.eEquipFurnaceNpc:
                        GenerateTradeNpc(ShopType.eEquipFurnace);
                        break;
                    case NpcType.eTattooistNpc:
                        GenerateTattoo();
                        break;
                    case NpcType.eCleanerNpc:
                        GenerateCleaner();
                        break;
                    case NpcType.eSkillTradeNpc:
                        GenerateTradeNpc(ShopType.eSkillShop);
                        break;
                }
            }
        }
    }

    public static void GenerateTattoo() 
    {
        // Tattooist and cleaner can use any free cell, while shops are limited to edge cells.
        List<Vector2> gridList = GridBase.GetUsableGridListForType(GridOccupancyType.eOccupancyAlone);
        if (!CommonUtils.IsListValid(gridList)) return;
        ElementInfo ei = HelpBehavior.GenerateInstance(gridList, GameData.GetBattlePrefabPath("tattooist"), "battleLayer2", GridOccupancyType.eOccupancyAlone);
        if (ei != null) 
        {
            // Marking the mask grid as bound to an NPC ties that cell to this NPC.
            ei.maskGrid.bindType = MaskGridBindType.eNpc;
            Tattooist tattooist = ei.objInst.GetComponent<Tattooist>();
            if (tattooist != null) 
            {
                tattooist.MatrixPos = ei.matrixPos;
            }
            ///debug info 
            if (GodAttribute.curGod != null) {
                DMSystem.debugStr += "Tattoo =>" + GodAttribute.curGod.name + "\n";
            }
            generatedNpcs++;
        }
    }

    //商店
    public static void GenerateTradeNpc(ShopType type)
    {
        // Counted before checking for free cells, so the statistic includes attempts that place
        // nothing.
        DataStatistics.data.shopAppearCounts++;
        List<Vector2> gridList = GridBase.GetEdgeUsableGridList();
        if (!CommonUtils.IsListValid(gridList)) return;
        ElementInfo ei = HelpBehavior.GenerateInstance(gridList, GameData.GetBattlePrefabPath("shop"), "battleLayer2", GridOccupancyType.eOccupancyAlone);
        if (ei != null)
        {
            ei.maskGrid.bindType = MaskGridBindType.eNpc;
            ShopGrid shop = ei.objInst.GetComponent<ShopGrid>();
            if (shop)
            {
                shop.MatrixPos = ei.matrixPos;
                shop.type = type;//商店类型
                DMSystem.debugStr += "Generate Npc: " + type.ToString() + " \n";
                // The counter and the shop list change only when the instance carries a ShopGrid
                // component.
                generatedNpcs++;
                //记录已经生成商店的类型
                generatedShopList.Add(type);
            }
        }
    }

    public static void GenerateCleaner() 
    {
        List<Vector2> gridList = GridBase.GetUsableGridListForType(GridOccupancyType.eOccupancyAlone);
        if (!CommonUtils.IsListValid(gridList)) return;
        ElementInfo ei = HelpBehavior.GenerateInstance(gridList, GameData.GetBattlePrefabPath("cleaner_npc"), "battleLayer2", GridOccupancyType.eOccupancyAlone);

        if (ei != null) 
        {
            ei.maskGrid.bindType = MaskGridBindType.eNpc;
            CleanerNpc cleaner = ei.objInst.GetComponent<CleanerNpc>();
            if (cleaner != null) {
                cleaner.MatrixPos = ei.matrixPos;
            }
            DMSystem.debugStr += "Generate Cleaner \n";
            generatedNpcs++;
        }
    }

    //强制生成商店npc
    public static void ForceGenerateTradeNpc()
    {
        // Only these three shop kinds can come from the forced path; furnaces are not included.
        List<ShopType> shopTypeList = new List<ShopType>()
        {
            ShopType.eEquipShop,
            ShopType.ePropShop,
            ShopType.eSkillShop,
        };

        //75%机会 出现一个npc
        if (CommonUtils.CheckRate(0.75f)) {

            // Shops placed here do not raise generatedNpcs or enter generatedShopList.
            DataStatistics.data.shopAppearCounts++;
            
            int iDice = Random.Range(0, shopTypeList.Count);
            ShopType type = shopTypeList[iDice];
            ElementInfo ei = NpcManager.ForceGenerateInstance(GameData.GetBattlePrefabPath("shop"), "battleLayer2",
                GridOccupancyType.eOccupancyAlone);
            if (ei != null)
            {
                ShopGrid shop = ei.objInst.GetComponent<ShopGrid>();
                if (shop)
                {
                    shop.MatrixPos = ei.matrixPos;
                    shop.type = type; //商店类型
                }
            }
        }   
    }

    /// <summary>
    /// force generate
    /// </summary>
    public static ElementInfo ForceGenerateInstance(string prefabName, string parentLayer, GridOccupancyType occupancyType)
    {
        // The cell is picked at random from GridWork.Get4GridPosList for the entry position, not
        // from the usable-cell lists.
        List<Vector2> grid4PosList = GridWork.Get4GridPosList(GameData.entryVector);
        int i = Random.Range(0, grid4PosList.Count);
        Vector2 randPos = grid4PosList[i];

        // Occupancy is set before the prefab loads, so the cell is reserved even if the instance
        // later fails to appear.
        GridBase.SetOccupancyByType(randPos, occupancyType);
        GameObject prefab = Resources.Load(prefabName, typeof(GameObject)) as GameObject;
        GameObject instance = GameObject.Instantiate(prefab) as GameObject;
        // The name joins x and y with no separator; for example, cell (2, 4) gives
        // "dms_element_24".
        instance.name = "dms_element_" + randPos.x + randPos.y;
        instance.transform.parent = GameObject.Find(parentLayer).transform;
        instance.transform.localPosition = MaskGrid.Det2Pos((int)randPos.x, (int)randPos.y, 0);
        instance.transform.localScale = Vector3.one;
        instance.SetActive(true);

        // maskGrid is null in the result, so callers must not dereference it the way the other
        // Generate methods do.
        return new ElementInfo
        {
            maskGrid = null, //不需要绑定mask
            matrixPos = randPos,
            objInst = instance
        };
    }
}
