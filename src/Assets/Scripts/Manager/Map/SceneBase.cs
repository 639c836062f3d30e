/*
 * Shared base for grid-based scenes, built as a generic singleton MonoBehaviour. Awake hands the
 * loading object to GameData, and Start finds the battle layer transforms by name. InitGrids picks
 * a random entry and an exit and records blocked cells around them in gridList. It then builds a
 * background cell and a mask cell for each position, attaches a hidden portal to the exit mask,
 * and unblocks and clicks the entry mask. Subclasses override InitGrids, InitMap and the Unity
 * callbacks and call the base versions; OnGUI draws optional tool buttons and a debug label.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public class SceneBase<T> : Singleton2Mono<T>
{
    public Loading loading;

    #region battle layer
    [HideInInspector]
    public Transform battleLayer0;
    [HideInInspector]
    public Transform battleLayer1;
    [HideInInspector]
    public Transform battleLayer2;
    [HideInInspector]
    public Transform battleLayer21;
    [HideInInspector]
    public Transform battleLayer4;
    #endregion

    /// <summary>
    /// Holds one bool[] per row, where true means the cell is not to be used. InitGridList fills it
    /// and shares it through GameData.gridList.
    /// </summary>
    protected ArrayList gridList = new ArrayList();
    protected MaskGrid entryGrid = null;

    protected bool isShowToolGui = false;
    //debug
    protected static bool isShowDebugGui = false;
    protected bool isShowToolGuiMobile = true;

    protected virtual Vector2 GenerateEntryPos()
    {
        //生成入口坐标
        int randomRow = UnityEngine.Random.Range(0, GameMacro.gridRows);//[0, GameMacro.gridRows)
        // Column bounds depend on the chosen row. The entry is then marked alone-occupied and
        // stored in GameData.entryVector.
        int randomCol = UnityEngine.Random.Range(GameData.GetColumnStartNumByRow(randomRow), GameData.GetColumnEndNumByRow(randomRow));//[startCol, endCol)
        Vector2 entryVector = new Vector2(randomRow, randomCol);
        GridBase.SetOccupancyByType(entryVector, GridOccupancyType.eOccupancyAlone);
        GameData.entryVector = entryVector;
        return entryVector;
    }

    protected virtual Vector2 GenerateExitPos(Vector2 entry)
    {
        //生成出口坐标
        int exitRow = 0;
        int exitCol = 0;
        // With gridRows 5, index is 2. An entry in row 4 gives an exit row from [0,2), and an
        // entry in row 1 gives one from [3,5). Columns follow the same rule, using the exit row's
        // column bounds.
        int index = GameMacro.gridRows / 2;
        if (entry.x - index > 0)
        {
            exitRow = UnityEngine.Random.Range(0, (int)(entry.x - index));
        }
        else
        {
            exitRow = UnityEngine.Random.Range((int)(entry.x + index), GameMacro.gridRows);
        }

        if (entry.y - index > 0)
        {
            exitCol = UnityEngine.Random.Range(GameData.GetColumnStartNumByRow(exitRow), (int)(entry.y - index));
        }
        else
        {
            exitCol = UnityEngine.Random.Range((int)(entry.y + index), GameData.GetColumnEndNumByRow(exitRow));
        }
        // Integer Random.Range returns min when min equals max. For example, gridRows 6 and an
        // entry in row 3 gives Range(6,6) = 6, which these clamps pull back to 5.
        if (exitRow >= GameMacro.gridRows)
        {
            exitRow = GameMacro.gridRows - 1;
        }
        if (exitCol >= GameMacro.gridCols)
        {
            exitCol = GameMacro.gridCols - 1;
        }

        Vector2 exitVector = new Vector2(exitRow, exitCol);
        GridBase.SetOccupancyByType(exitVector, GridOccupancyType.eOccupancyAlone);
        GameData.exitVector = exitVector;
        return exitVector;
    }

    /// <summary>
    /// The one-argument form passes (-1,-1) as the exit, meaning there is no exit cell.
    /// </summary>
    protected void InitGridList(Vector2 entry) { InitGridList(entry, new Vector2(-1, -1)); }

    protected virtual void InitGridList(Vector2 entry, Vector2 exit)
    {
        //设置矩阵大小
        for (int i = 0; i < GameMacro.gridRows; ++i)
        {
            // Each row's array is sized by that row's column end index, so columns before the
            // row's start still have slots.
            gridList.Add(new bool[GameData.GetColumnEndNumByRow(i)]);
        }

        int row = 0;
        int col = 0;
        // (-1,-1) is the no-position marker for either argument.
        if (!exit.Equals(new Vector2(-1, -1)))
        {
            row = (int)exit.x;
            col = (int)exit.y;

            //设置当前坐标不可行
            (gridList[row] as bool[])[col] = true;
        }

        if (!entry.Equals(new Vector2(-1, -1)))
        {
            row = (int)entry.x;
            col = (int)entry.y;
            //设置当前坐标不可行
            (gridList[row] as bool[])[col] = true;
        }

        //设置出入口四周不可行
        for (int i = 0; i < GameMacro.neighbors.GetLength(0); i++)
        {
            // Neighbours are taken around row and col as the steps above left them: the entry when
            // one is given, otherwise the exit, otherwise (0,0).
            int x = row + GameMacro.neighbors[i, 0];
            int y = col + GameMacro.neighbors[i, 1];

            //不能越界 不能越上边界 下边界
            if (x >= 0 && x < GameMacro.gridRows && y >= GameData.GetColumnStartNumByRow(x) && y < GameData.GetColumnEndNumByRow(x))
            {
                (gridList[x] as bool[])[y] = true;
            }
        }
        // GameData receives a reference to this same ArrayList, not a copy.
        GameData.gridList = gridList;
    }

    protected virtual void InitMap()
    {
    }

    protected virtual void GenerateExit(MaskGrid grid, GameObject layer, Vector2 matrixPos)
    {
        // Pre-boss scenes get no portal, even though InitGrids still passes the fixed exit cell
        // here.
        if (GameData.IsPreBossScene())
        {
            return;
        }

        GameObject prefab = Resources.Load(GameData.GetBattlePrefabPath("portal"), typeof(GameObject)) as GameObject;
        int indexRow = (int)matrixPos.x;
        int indexCol = (int)matrixPos.y;

        GameObject instance = GameObject.Instantiate(prefab) as GameObject;
        instance.name = "portal_" + indexRow.ToString() + indexCol.ToString();
        instance.transform.parent = layer.transform;
        instance.transform.localPosition = MaskGrid.Det2Pos(indexRow, indexCol, 0);
        instance.transform.localScale = Vector3.one;

        // When there is a mask grid, the portal starts hidden and is bound to that grid as a door;
        // without one, it stays active.
        if (grid != null)
        {
            //设为隐藏
            instance.SetActive(false);
            grid.bindObject = instance;
            grid.bindType = MaskGridBindType.eDoor;
        }

        Portal port = instance.GetComponent<Portal>();
        if (port)
        {
            // The portal is also published to PortalEyeSkill and GameData.exitPortal, so both hold
            // the most recently generated exit.
            port.matrixPos = matrixPos;
            port.SetType(DoorType.eExit);
            //门夹子
            PortalEyeSkill.portal = grid;
            //东方魂
            GameData.exitPortal = port;
        }
    }

    protected virtual void GenerateGridBg(GameObject layer, Vector2 matrixPos)
    {
        GameObject prefab = Resources.Load(GameData.GetBattlePrefabPath("grid"), typeof(GameObject)) as GameObject;
        int indexRow = (int)matrixPos.x;
        int indexCol = (int)matrixPos.y;

        GameObject instance = GameObject.Instantiate(prefab) as GameObject;
        instance.name = "grid_" + indexRow.ToString() + indexCol.ToString();
        instance.transform.parent = layer.transform;
        instance.transform.localPosition = MaskGrid.Det2Pos(indexRow, indexCol, 0);
        instance.transform.localScale = Vector3.one;

        UISprite sprite = instance.GetComponent<UISprite>();
        sprite.depth = indexRow;

        if (sprite != null)
        {
            // Picks one of eleven background variants, 001 to 011, because Range(1,12) excludes
            // 12. Depth follows the row index, so later rows draw over earlier ones.
            string spriteName = "map_002_opened_" + string.Format("{0:D3}", UnityEngine.Random.Range(1, 12));
            sprite.spriteName = spriteName;
        }
        //为每一个格子绑定坐标
        TileGrid tileGrid = instance.GetComponent<TileGrid>();
        if (tileGrid != null)
        {
            tileGrid.MatrixPos = matrixPos;
        }
    }

    protected virtual void InitGrids()
    {
        Vector2 entryVector = GenerateEntryPos();
        Vector2 exitVector = Vector2.zero;

        // Pre-boss scenes use the fixed cell (3,4) as the exit instead of a random one, and
        // InitGridList still blocks it.
        if (GameData.IsPreBossScene())
        {
            //boss关入口坐标
            exitVector = new Vector2(3, 4);
        }
        else
        {
            exitVector = GenerateExitPos(entryVector);
        }

        InitGridList(entryVector, exitVector);

        GameObject prefab = Resources.Load(GameData.GetBattlePrefabPath("mask_new"), typeof(GameObject)) as GameObject;
        GameObject battlelayer0 = GameData.GetLayerByName("battleLayer0");
        GameObject battlelayer1 = GameData.GetLayerByName("battleLayer1");
        GameObject battlelayer2 = GameData.GetLayerByName("battleLayer2");

        // Reset so that an entry found by an earlier call cannot carry over into this build.
        entryGrid = null;

        List<MaskGrid> maskList = new List<MaskGrid>();

        for (int i = 0; i < GameMacro.gridRows; i++)
        {
            int endIndex = GameData.GetColumnEndNumByRow(i);
            int startIndex = GameData.GetColumnStartNumByRow(i);

            for (int j = startIndex; j < endIndex; j++)
            {
                //生成格子背景
                GenerateGridBg(battlelayer0, new Vector2(i, j));

                GameObject instance = GameObject.Instantiate(prefab) as GameObject;
                instance.name = "mask_" + i.ToString() + j.ToString();
                instance.transform.parent = battlelayer1.transform;
                instance.transform.localPosition = MaskGrid.Det2Pos(i, j, 0);
                instance.transform.localScale = Vector3.one;

                MaskGrid grid = instance.GetComponent<MaskGrid>();
                maskList.Add(grid);
                // The grid is added before this check, so maskList keeps one slot per cell in
                // row-by-row order.
                if (grid)
                {
                    grid.MatrixPos = new Vector2(i, j);
                    grid.gridState = GridState.eMask;
                    if ((int)(entryVector.x) == i && (int)(entryVector.y) == j)
                    {
                        entryGrid = grid;
                    }
                    else if ((int)(exitVector.x) == i && (int)(exitVector.y) == j)
                    {
                        //生成出口
                        GenerateExit(grid, battlelayer2, new Vector2(i, j));
                    }
                }
            }
        }

        GameData.maskList = maskList;

        // Only the entry mask is unblocked and clicked, so play starts from it, and it is the one
        // cell added to usableGridList here.
        if (entryGrid != null)
        {
            entryGrid.gridState = GridState.eUnblock;
            entryGrid.TriggerClick();
            GameData.usableGridList.Add(entryGrid.MatrixPos);
        }
    }

    protected virtual void Awake()
    {
        GameData.loading = loading;
    }

    protected virtual void Start()
    {
        battleLayer0 = GameObject.Find("battleLayer0").transform;
        battleLayer1 = GameObject.Find("battleLayer1").transform;
        battleLayer2 = GameObject.Find("battleLayer2").transform;
        battleLayer21 = GameObject.Find("battleLayer21").transform;
        battleLayer4 = GameObject.Find("battleLayer4_Camera").transform;
    }

    protected virtual void Update()
    {
        // For the listed build types, Update returns at once.
        if (RuneStoneConfig.GetInstance().buildType == BuildType.eIndiecade || RuneStoneConfig.GetInstance().buildType == BuildType.eRelease
            || RuneStoneConfig.GetInstance().buildType == BuildType.ePlayer || RuneStoneConfig.GetInstance().buildType == BuildType.eGameConnection
            || RuneStoneConfig.GetInstance().buildType == BuildType.eIGF)
        {
            return;
        }
        Hero hero = Hero.GetCurHero();
    }

    protected static int propIndex = 1;
    protected virtual void ShowToolGui()
    {
        // Each button runs a data tool from a fixed screen rectangle. They are drawn only while
        // isShowToolGui is set.
        if (GUI.Button(new Rect(150, 300, 180, 20), "Prefix Templete"))
        {
            Xml2Sqlite_Affix.PrefixTempleteWork();
        }

        if (GUI.Button(new Rect(350, 300, 180, 20), "Suffix Templete"))
        {
            Xml2Sqlite_Affix.SuffixTempleteWork();
        }

        if (GUI.Button(new Rect(550, 300, 180, 20), "Equip Prefix Templete"))
        {
            Xml2Sqlite.EquipPrefixTempleteWork();
        }

        if (GUI.Button(new Rect(750, 300, 180, 20), "Equip Suffix Templete"))
        {
            Xml2Sqlite.EquipSuffixTempleteWork();
        }

        if (GUI.Button(new Rect(150, 350, 180, 20), "Tc Templete"))
        {
            Xml2Sqlite_Tc.TcTempleteWork();
        }

        if (GUI.Button(new Rect(350, 350, 180, 20), "Generate Prefix Package"))
        {
            EquipPackage.GeneratePrefixPackage();
        }

        if (GUI.Button(new Rect(550, 350, 180, 20), "Generate Suffix Package"))
        {
            EquipPackage.GenerateSuffixPackage();
        }

        if (GUI.Button(new Rect(750, 350, 180, 20), "Generate Unique Package"))
        {
            EquipPackage.GenerateUniqueEquipPackage();
        }

        if (GUI.Button(new Rect(150, 400, 180, 20), "Verify Affix"))
        {
            EquipAffixVerify.Verify();
        }

        if (GUI.Button(new Rect(350, 400, 180, 20), "Test Tc"))
        {
            EquipPackage.TestTcSearch();
        }
    }

    protected virtual void OnGUI()
    {
        if (isShowToolGui)
        {
            ShowToolGui();
        }

        if (isShowDebugGui)
        {
            // Shows DMSystem.debugStr in the top-left corner, with a Close button that clears the
            // flag.
            GUI.Label(new Rect(0, 0, 300, 200), DMSystem.debugStr);
            if (GUI.Button(new Rect(300, 0, 50, 20), "Close"))
            {
                isShowDebugGui = false;
            }
        }
    }

    protected virtual void OnApplicationQuit()
    {
    }

    protected virtual void OnApplicationFocus()
    {
    }

    protected virtual bool AutoWork()
    {
        // The default lets automatic work proceed, and ArenaScene's override returns this same
        // value.
        return true;
    }
}
