/*
 * Decides, once for each sub scene config, whether a sub scene entry appears on the current floor,
 * and tracks the monster counts of the active sub scene. PreGenerate looks up the config for the
 * current level and skips it if it has already appeared. It picks the main type when the mainRate
 * roll passes, or else a random listed sub type. GenerateByType then places that entry's prefab on
 * a free edge grid and binds the mask grid to the entry type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class SubSceneManager
{
    public static int subSceneMonsterCount = 0;
    public static int curSceneKilledMonsterCount = 0;
    public static ArenaAttribute arenaAttr = null;
    /// <summary>
    /// Maps each SubSceneAttribute id to whether its entry has already been generated; InitPreMap
    /// builds it lazily.
    /// </summary>
    protected static Dictionary<int, bool> preAppearMap = null;//if init all false;

    public static void InitPreMap()
    {
        if (preAppearMap == null)
        {
            preAppearMap = new Dictionary<int, bool>();
            List<SubSceneAttribute> attrList = DbObjectBase<SubSceneAttribute>.GetAllDataFromDb(false);
            if (attrList != null)
            {
                foreach (SubSceneAttribute attr in attrList)
                {
                    // Dictionary.Add throws on a repeated id, so the ids from the database must be
                    // unique.
                    preAppearMap.Add(attr.id, false);
                }
            }
        }
    }
    public static void UninitPreMap()
    {
        if (preAppearMap != null)
        {
            // The keys are copied first because changing values while enumerating the dictionary
            // itself is not allowed.
            List<int> floorList = new List<int>(preAppearMap.Keys);
            foreach (int element in floorList)
            {
                preAppearMap[element] = false;
            }
        }
        subSceneMonsterCount = 0;
        curSceneKilledMonsterCount = 0;
    }
    public static bool PreGenerate()
    {
        InitPreMap();
        // The counters are zeroed even when no entry ends up being generated.
        subSceneMonsterCount = 0;
        curSceneKilledMonsterCount = 0;
        SubSceneAttribute attr = SubSceneAttribute.GetTypeListByFloor(GameData.GetCurrentLevel());
        if(attr != null)
        {
            if (preAppearMap[attr.id] == true)
            {
                return false;
            }
            SubSceneType type = SubSceneType.eUnknow;
            if (CommonUtils.CheckRate(attr.mainRate))
            {
                type = attr.mainType;
            }
            else
            {
                List<SubSceneType> list = attr.subTypeList;
                bool flag = list != null;
                if (flag)
                {
                    flag &= (list.Count > 0);
                }
                if (flag)
                {
                    // Random.Range with int bounds excludes the maximum, so a list of 3 gives
                    // index 0, 1 or 2.
                    int index = UnityEngine.Random.Range(0, list.Count);
                    type = list[index];
                }
                else
                {
                    return false;
                }
            }
            if (type != SubSceneType.eUnknow && GenerateByType(type) != null)
            {
                // The config is marked only after a successful placement, so a failed attempt can
                // be retried on a later PreGenerate.
                preAppearMap[attr.id] = true;
                return true;
            }
        } 

        return false;
    }
    protected static GameObject GenerateByType(SubSceneType type)
    {
        List<Vector2> validList = GridBase.GetEdgeUsableGridList();
        // Without a usable edge grid nothing is placed, and the caller leaves the config unmarked.
        if (CommonUtils.IsListValid<Vector2>(validList) == false)
        {
            return null;
        }

        string prefab = string.Empty;
        MaskGridBindType bindType = MaskGridBindType.eUnknow;
        switch (type)
        {
            case SubSceneType.eCommon:
                {
                    prefab = GameData.GetBattlePrefabPath("sub_scene_entry");
                    bindType = MaskGridBindType.eSubSceneCommon;
                    // Only common entries count toward SubScene.generateCounts.
                    SubScene.generateCounts++;
                    break;
                }
			case SubSceneType.eCarnival:
			{
					prefab = GameData.GetBattlePrefabPath("carnival_scene_entry");
					bindType = MaskGridBindType.eSubSceneCarnival;
					break;
			}
            case SubSceneType.eTurnOver:
                {
                    prefab = GameData.GetBattlePrefabPath("turnover_scene_entry");
                    bindType = MaskGridBindType.eSubSceneTurnOver;
                    break;
                }
            case SubSceneType.eArena:
                {
                    prefab = GameData.GetBattlePrefabPath("arena_scene_entry");
                    bindType = MaskGridBindType.eSubSceneArena;
                    // The arena config is chosen for the curArenaLvl stored in the play info of
                    // GameData.jalravikId.
                    arenaAttr = ArenaAttribute.GetArenaAttrByLvl(UserPlayInfoAttribute.GetUserPlayInfoByUserId(GameData.jalravikId).curArenaLvl);
                    break;
                }

        }
        // The entry occupies its grid alone and is placed under battleLayer2.
        ElementInfo info = HelpBehavior.GenerateInstance(validList, prefab,
    "battleLayer2", GridOccupancyType.eOccupancyAlone);
        if (info != null)
        {
            info.maskGrid.bindType = bindType;
            DMSystem.debugStr += "Generate Sub Scene : " + type.ToString() + "\n";
            return info.objInst;
         }

		return null;
    }
}
