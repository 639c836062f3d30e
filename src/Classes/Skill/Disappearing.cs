/*
 * Level-long hazard that makes the board collapse. Every stepInterval+1 calls, AutoWork turns one
 * random opened grid that is not yet gone into a chasm, hides its items and drops it from the
 * usable grid list. Gone grids are kept in static lists, one for the main scene and one for the
 * common sub-scene, and SetDisappearedList selects the right one before each use. Grids holding a
 * living monster, key, portal or terrain item also count as gone. Once gone grids reach the
 * opened-grid count, the hero is marked as dying by drop and loses 1 HP.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class DisappearinglScene : SkillBase
{
    /// <summary>
    /// Both lists are static and shared by every instance, and the constructor clears them, so
    /// building a new instance resets progress in both scenes.
    /// </summary>
    protected static List<Vector2> disappearedGridListOfMainScene = new List<Vector2>();
    protected static List<Vector2> disappearedGridListOfSubScene = new List<Vector2>();
    /// <summary>
    /// Points at one of the two lists above and stays null until SetDisappearedList first runs.
    /// </summary>
    protected static List<Vector2> disappearedGridList = null;
    protected int step;
    /// <summary>
    /// Number of idle calls between collapses, overwritten by Init according to the level.
    /// </summary>
    protected int stepInterval = 1; 
    public DisappearinglScene()
    {
        this.isTargetActive = true;
        this.isTargetSelf = true;
        this.isClearByLevel = true;
        this.isSetReleaseState = false;
        disappearedGridListOfMainScene.Clear();
        disappearedGridListOfSubScene.Clear();
    }

    protected override bool Init()
    {
        int level = GameData.GetCurrentLevel();
        // Levels up to 10 collapse on every 4th call, levels 11-20 on every 3rd call, and later
        // levels on every 2nd call.
        if (level <= 10)
        {
            stepInterval = 3;
        }
        else if (level > 10 && level <= 20)
        {
            stepInterval = 2;
        }
        else
        {
            stepInterval = 1;
        }
        return base.Init();
    }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }
        // Occupied grids are marked before selection so that grids with living monsters or other
        // objects are left out of GetOpenedGridList.
        UpdateDisappearedList();
        SetDisappearedList();
        // With stepInterval 2, step goes 0 to 1 and then 1 to 2 on the first two calls, and the
        // third call collapses a grid and resets step to 0.
        if (step == stepInterval)
        {
            step = 0;
            List<Vector2> openedGridList = GetOpenedGridList();
            if (openedGridList.Count > 0)
            {
                int index = UnityEngine.Random.Range(0, openedGridList.Count);
                Vector2 matrixPos = openedGridList[index];
                DrownItems(matrixPos);
                // The grid becomes a chasm, is recorded as gone and is removed from
                // usableGridList, so it cannot be picked again.
                InteractivePool.GenerateTerrain(matrixPos, TerrainType.eChasm, true);
                disappearedGridList.Add(matrixPos);
				GameData.usableGridList.Remove(matrixPos);
            }
        }
        else
        {
            step++;
        }
        // Because occupied grids count as gone, 12 opened grids with 9 collapsed and 3 holding
        // living monsters already reach this end condition.
        if (disappearedGridList.Count >= GameData.openedGridList.Count)
        {
            GameData.isDiedByDropMode = true;
            GameData.SetHeroDieByDropMode();
            target.LoseHp(1);
            return false;
        }
        Debug.Log("disappeared count => " + disappearedGridList.Count + ", opened count => " + GameData.openedGridList.Count);
        return true;
    }

    /// <summary>
    /// Adds every opened grid that holds a living monster, key, portal or terrain item to the
    /// current scene's gone list. Each object is found with GameObject.Find using a name built from
    /// the row and column.
    /// </summary>
    public static void UpdateDisappearedList()
    {
        foreach (Vector2 matrixPos in GameData.openedGridList)
        {
            int row = (int)matrixPos.x;
            int col = (int)matrixPos.y;
            GameObject instObj = null;
            instObj = GameObject.Find(MonsterBase.GetMonsterObjName(row, col));
            if (instObj)
            {
                Monster monster = instObj.GetComponent<Monster>();
                // A dead monster's object can still exist, and only a living monster marks its
                // grid.
                if (monster.state != ActorState.eDied)
                {
                    AddDisappearedList(instObj, matrixPos);
                }
            }
            instObj = GameObject.Find(Key.GetKeyObjName(row, col));
            AddDisappearedList(instObj, matrixPos);
            instObj = GameObject.Find(Portal.GetPortalObjName(row, col));
            AddDisappearedList(instObj, matrixPos);
            instObj = GameObject.Find(TerrainItem.GetTerrainObjName(row, col));
            AddDisappearedList(instObj, matrixPos);
        }
    }
    /// <summary>
    /// Picks the list for the current scene type, and any other scene type keeps the previous
    /// selection.
    /// </summary>
    protected static void SetDisappearedList()
    {
        if (GameData.curSceneType == SceneType.eMain)
        {
            disappearedGridList = disappearedGridListOfMainScene;
        }
        else if (GameData.curSceneType == SceneType.eSubCommon)
        {
            disappearedGridList = disappearedGridListOfSubScene;
        }
    }
    protected static void AddDisappearedList(GameObject instObj, Vector2 matrixPos)
    {
        SetDisappearedList();
        // Missing objects and grids that are already listed are skipped, so this path adds no
        // duplicates.
        if ((instObj != null) && (disappearedGridList.IndexOf(matrixPos) == -1))
        {
            disappearedGridList.Add(matrixPos);
        }
    }
    /// <summary>
    /// Removes a grid from the current scene's gone list so it counts as opened and can be chosen
    /// for collapse again.
    /// </summary>
    public static void RemoveFromDisappearedList(Vector2 matrixPos)
    {
        SetDisappearedList();
        disappearedGridList.Remove(matrixPos);
    }
    /// <summary>
    /// Returns a new list holding the opened grids minus the gone ones, so callers can pick from it
    /// without changing the stored lists.
    /// </summary>
    protected List<Vector2> GetOpenedGridList()
    {
        SetDisappearedList();
        List<Vector2> openedGridList = new List<Vector2>();
        foreach (Vector2 matrixPos in GameData.openedGridList)
        {
            if (disappearedGridList.IndexOf(matrixPos) == -1)
            {
                openedGridList.Add(matrixPos);
            }
        }
        return openedGridList;
    }

    /// <summary>
    /// Hides each object that can sit on the grid so nothing is left standing on the new chasm, and
    /// stops an attack robot if one is found.
    /// </summary>
    public static void DrownItems(Vector2 matrixPos)
    {
        int row = (int)matrixPos.x;
        int col = (int)matrixPos.y;
        GameObject instObj = null;
        instObj = GameObject.Find(AuxiliaryBase.GetAuxiliaryObjName(row, col));
        if (instObj != null)
        {
            instObj.SetActive(false);
            AtkRobot robot = instObj.GetComponent<AtkRobot>();
            if (robot != null)
            {
                robot.Stop();
            }
        }
        instObj = GameObject.Find(PropItem.GetPropObjName(row, col));
        if (instObj != null)
        {
            instObj.SetActive(false);
        }
        instObj = GameObject.Find(TrapBase.GetTrapObjName(row, col));
        if (instObj != null)
        {
            instObj.SetActive(false);
        }
        instObj = GameObject.Find("mark_" + row.ToString() + col.ToString());
        if (instObj != null)
        {
            instObj.SetActive(false);
        }
        instObj = GameObject.Find(BloodItem.GetBloodObjName(row, col));
        if (instObj != null)
        {
            instObj.SetActive(false);
        }
        instObj = GameObject.Find(RuneStoneMono.GetRuneStoneObjName(row, col));
        if (instObj != null)
        {
            instObj.SetActive(false);
        }
        instObj = GameObject.Find(TreasureBoxMainGame.GetTreasureObjName(row, col));
        if (instObj != null)
        {
            instObj.SetActive(false);
        }
        // Skulls are looked up repeatedly because several may share one name. Each one found is
        // hidden and the grid's skull flag is cleared, and GameObject.Find stops returning a skull
        // once it is inactive, which ends the loop.
        instObj = GameObject.Find("skull_" + row.ToString() + col.ToString());
        while (instObj != null)
        {
            instObj.SetActive(false);
            GameData.SetSkull(matrixPos, false);
            instObj = GameObject.Find("skull_" + row.ToString() + col.ToString());
        }
        instObj = GameObject.Find(ElementsFactory.GetElementObjName(row, col));
        if (instObj != null)
        {
            instObj.SetActive(false);
        }
    }

    public override void EndWork()
    {
        base.EndWork();
        Debug.Log("end disappear");
    }
}

/// <summary>
/// Variant that collapses a grid on every second call at any level: it runs the level-based Init,
/// then forces stepInterval to 1.
/// </summary>
public class DisappearingSpecialScene : DisappearinglScene
{
    public DisappearingSpecialScene()
    {
    }
    protected override bool Init()
    {
        bool ret = base.Init();
        stepInterval = 1;
        return ret;
    }
}
