/*
 * Places battle-map elements on free grid cells (furnace, merchant, sub-scene entries, hints, gods
 * and event NPCs), marks random monsters as key holders, and spawns gates and skull markers. The
 * grid placers share one pattern: an optional chance roll through CommonUtils.CheckRate, candidate
 * cells from GridBase, HelpBehavior.GenerateInstance to create the prefab on battleLayer2, then a
 * bind type set on the returned mask grid. Results go into shared statics such as DMSystem's
 * masks, DMSystem.debugStr, godPreAppearedFloor and DataStatistics counters.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;


public class ElementsFactory
{
    /// <summary>
    /// Row and column digits are joined with no separator; for example, row 3 and column 5 give
    /// "dms_element_35".
    /// </summary>
    public static string GetElementObjName(int row, int col)
    {
        return "dms_element_" + row.ToString() + col.ToString();	
    }
	
    public static void GenerateFurnace(float rate)
    {
        if (!CommonUtils.CheckRate(rate)) {
            return;
        }

        // The counter rises as soon as the roll passes, even when no usable cell is found
        // afterwards.
        DataStatistics.data.furnaceAppearCounts++;

        // Furnace and merchant are placed only on edge cells.
        List<Vector2> gridList = GridBase.GetEdgeUsableGridList();
        if (!CommonUtils.IsListValid(gridList)) {
            return;
        }

        ElementInfo info = HelpBehavior.GenerateInstance(gridList, GameData.GetBattlePrefabPath("furnace"), "battleLayer2", GridOccupancyType.eOccupancyAlone);
        if (info != null) {
            info.maskGrid.bindType = MaskGridBindType.eNpc;
            // Only the most recent furnace's mask is kept; a later call overwrites it.
            DMSystem.furnaceMask = info.maskGrid;
        }
    }

    public static void GenerateBusinessman(float rate)
    {
        if (!CommonUtils.CheckRate(rate)) {
            return;
        }

        DataStatistics.data.shopAppearCounts++;

        List<Vector2> gridList = GridBase.GetEdgeUsableGridList();
        if (!CommonUtils.IsListValid(gridList)) {
            return;
        }

        ElementInfo info = HelpBehavior.GenerateInstance(gridList, GameData.GetBattlePrefabPath("businessman"), "battleLayer2", GridOccupancyType.eOccupancyAlone);
        if (info != null) {
            info.maskGrid.bindType = MaskGridBindType.eNpc;
            DMSystem.businessmanMask = info.maskGrid;
        }
    }

    /// <summary>
    /// No chance roll and no statistics counter here, and the prefab comes from the root path
    /// rather than the battle path.
    /// </summary>
    public static void GenerateSubScene()
    {
        List<Vector2> gridList = GridBase.GetEdgeUsableGridList();
        if (!CommonUtils.IsListValid(gridList)) {
            return;
        }

        ElementInfo info = HelpBehavior.GenerateInstance(gridList, GameData.GetRootPrefabPath("sub_scene"), "battleLayer2", GridOccupancyType.eOccupancyAlone);
        if (info != null) {
            info.maskGrid.bindType = MaskGridBindType.eSubSceneCommon;
        }
    }

    public static void GenerateCarnivalScene(float rate)
    {
        if (!CommonUtils.CheckRate(rate)) {
            return;
        }

        // Carnival and turn-over entries share the same gameAppearCounts counter.
        DataStatistics.data.gameAppearCounts++;

        List<Vector2> gridList = GridBase.GetEdgeUsableGridList();
        if (!CommonUtils.IsListValid(gridList)) {
            return;
        }

        ElementInfo info = HelpBehavior.GenerateInstance(gridList, GameData.GetRootPrefabPath("carnival_scene"), "battleLayer2", GridOccupancyType.eOccupancyAlone);
        if (info != null) {
            info.maskGrid.bindType = MaskGridBindType.eSubSceneCarnival;
        }
    }

    public static void GenerateTurnOverScene(float rate)
    {
        if (!CommonUtils.CheckRate(rate)) {
            return;
        }

        DataStatistics.data.gameAppearCounts++;

        // Unlike the edge-only placers, the turn-over entry may use any cell free for single
        // occupancy.
        List<Vector2> gridList = GridBase.GetUsableGridListForType(GridOccupancyType.eOccupancyAlone);
        if (!CommonUtils.IsListValid(gridList)) {
            return;
        }

        ElementInfo info = HelpBehavior.GenerateInstance(gridList, GameData.GetBattlePrefabPath("turnover_scene_entry"), "battleLayer2", GridOccupancyType.eOccupancyAlone);
        if (info != null) {
            info.maskGrid.bindType = MaskGridBindType.eSubSceneTurnOver;
            // The entry type is set on the SubSceneEntry component of the object bound to the mask
            // grid.
            SubSceneEntry entry = info.maskGrid.bindObject.GetComponent<SubSceneEntry>();
            entry.type = SubSceneType.eTurnOver;
        }
    }
	
    public static void GenerateHint()
    {
        List<Vector2> gridList =  null;
        // When the hint's entry flag is set, the only candidate cell is GameData.entryVector;
        // otherwise any free cell may be used.
        if (GameData.hint.isEntryShow) {
            gridList = new List<Vector2>();
            gridList.Add(GameData.entryVector);
        }
        else {
            gridList = GridBase.GetUsableGridListForType(GridOccupancyType.eOccupancyAlone);
        }

        if (!CommonUtils.IsListValid(gridList)) {
            return;
        }
		
        ElementInfo info = HelpBehavior.GenerateInstance(gridList, GameData.GetBattlePrefabPath("hint"), "battleLayer2", GridOccupancyType.eOccupancyAlone);
        if (info != null) {
            info.maskGrid.bindType = MaskGridBindType.eHint;
            Hint hintComp = info.objInst.GetComponent<Hint>();
            if (hintComp != null) {
                hintComp.MatrixPos = info.matrixPos;
            }
        }
    }

    /// <summary>
    /// Picks up to DMSystem.genKeys distinct monsters without replacement by drawing from a list of
    /// indices and removing each index once it is used. For example, with 5 monsters and genKeys 2,
    /// two different monsters get keys. With genKeys 7, the loop stops once all 5 indices are used,
    /// so only 5 keys are given.
    /// </summary>
    public static void GenerateKey()
    {
        List<int> ohterList = new List<int>();

        for (int i = 0; i < GameData.monsterList.Count; i++) {
            ohterList.Add(i);
        }

        int generateTotal = 0;
        for (int i = 0; i < DMSystem.genKeys && ohterList.Count > 0; i++) {
            int index = Random.Range(0, ohterList.Count);
            MonsterBase monster = (MonsterBase)GameData.monsterList[ohterList[index]];
            if (monster != null) {
                monster.isHasKey = true;
                ohterList.RemoveAt(index);
                generateTotal++;
            }
        }
		
        // Records how many keys were actually handed out, which can be fewer than genKeys.
        DMSystem.debugStr += "Generate " + generateTotal.ToString() + " Keys \n";
    }

    public static void GenerateGod(float rate, bool isSubScene = false)
    {
        // Gods are skipped entirely when banned, or in Downthrow and Infinite modes below level
        // 10.
        if (GameData.isBanGodRef || ((GameData.gameMode == GameMode.eDownthrow || GameData.gameMode == GameMode.eInfinite) && GameData.GetCurrentLevel() < 10)) {
            return;
        }

        if (GodAttribute.IsGodCanAppeared() && Hero.GetCurHero().isInit) {
            if (CommonUtils.CheckRate(rate)) {
                // A value of 0 means no god has appeared yet. Otherwise at least godAppearInterval
                // floors must pass: a god last seen on floor 12 with interval 5 qualifies again
                // from floor 17. Sub-scenes bypass this spacing rule.
                if (DMSystem.godPreAppearedFloor == 0 || DMSystem.godPreAppearedFloor + DMSystem.godAppearInterval <= GameData.GetCurrentLevel() || isSubScene) {
                    List<GodAttribute> gods = GodAttribute.GetGodListBySceneLevel(GameData.godMap, GameData.GetCurrentLevel(), isSubScene);
                    if (gods.Count > 0) {
                        int index = UnityEngine.Random.Range(0, gods.Count);
                        GodAttribute god = gods[index];
                        if (god != null) {
                            // The floor is recorded before the cell check, so if no cell is free
                            // the method returns with the spacing already advanced and
                            // isGodAppeared left unset.
                            DMSystem.godPreAppearedFloor = GameData.GetCurrentLevel();
                            DMSystem.debugStr += ("God =>" + god.name + "\n");
                            List<Vector2> gridList = GridBase.GetUsableGridListForType(GridOccupancyType.eOccupancyAlone);
                            if (!CommonUtils.IsListValid(gridList)) {
                                return;
                            }

                            ElementInfo info = HelpBehavior.GenerateInstance(gridList, GameData.GetBattlePrefabPath("god"), "battleLayer2", GridOccupancyType.eOccupancyAlone);
                            if (info != null) {
                                info.maskGrid.bindType = MaskGridBindType.eGod;
                                GodGrid gridComp = info.maskGrid.bindObject.GetComponent<GodGrid>();
                                if (gridComp != null) {
                                    gridComp.god = god;
                                    gridComp.MatrixPos = info.matrixPos;
                                }
                            }
							
                            // Set once a usable cell list exists, whether or not GenerateInstance
                            // returned an instance.
                            god.isGodAppeared = true;
                        }
                    }
                }
            }
        }
    }

    public static void GenerateRandomEvent(bool isInSubScene = false)
    {
        List<Vector2> gridList = GridBase.GetUsableGridListForType(GridOccupancyType.eOccupancyAlone);
        if (!CommonUtils.IsListValid(gridList)) {
            return;
        }
		
        // An event is drawn only after free cells are confirmed, and a null event means none is
        // placed.
        EventAttribute eventAttr = EventManager.GetOneRandomEvent(isInSubScene);
        if (eventAttr == null) {
            return;
        }

        ElementInfo info = HelpBehavior.GenerateInstance(gridList, GameData.GetBattlePrefabPath("event_npc"), "battleLayer2", GridOccupancyType.eOccupancyAlone);
        if (info != null) {
            info.maskGrid.bindType = MaskGridBindType.eEventNpc;
            EventNpc npc = info.objInst.GetComponent<EventNpc>();
            if (npc != null) {
                npc.eventAttr = eventAttr;
                npc.MatrixPos = info.matrixPos;
            }
            // Logged only when the NPC was actually instantiated.
            DMSystem.debugStr += ("Generate Event: " + eventAttr.conversationName + " \n");
        }
    }

    /// <summary>
    /// Arena sub-scenes get the arena gate prefab and every other scene type gets the sub-scene
    /// gate. The gate is placed at pos in battleLayer2's local space with unit scale.
    /// </summary>
    public static void GenerateGate(MaskGridBindType bindType, Vector3 pos, SceneType type)
    {
        GameObject prefab = null;
        if (type == SceneType.eSubArena) {
            prefab = Resources.Load(GameData.GetBattlePrefabPath("arena_scene_gate"), typeof(GameObject)) as GameObject;
        }
        else {
            prefab = Resources.Load(GameData.GetBattlePrefabPath("sub_scene_gate"), typeof(GameObject)) as GameObject;
        }

        GameObject temp = (GameObject)GameObject.Instantiate(prefab);
        temp.transform.parent = GameData.GetLayerByName("battleLayer2").transform;
        temp.transform.localScale = Vector3.one;
        temp.transform.localPosition = pos;
    }

    /// <summary>
    /// Spawns a headstone on battleLayer1 at the monster's matrix position, naming it from that
    /// position, and FitPosition aligns it to the grid.
    /// </summary>
    public static void GenerateSkull(MonsterBase monster)
    {
        GameObject stoneObj = Resources.Load(GameData.GetBattlePrefabPath("headStone")) as GameObject;
        GameObject tempObj = (GameObject)GameObject.Instantiate(stoneObj);
        tempObj.transform.parent = GameData.GetLayerByName("battleLayer1").transform;
        tempObj.transform.localScale = Vector3.one;
        tempObj.name =  "skull_" + monster.MatrixPos.x.ToString() + monster.MatrixPos.y;
        HeadStone stone = tempObj.GetComponent<HeadStone>(); 
        stone.MatrixPos = monster.MatrixPos;
        stone.FitPosition();
    }
}
