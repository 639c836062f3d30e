/*
 * Static helpers for the board's mask cells: finding them by scene object name, filtering them by
 * state or bound content, listing in-bounds neighbours, and working out which cells become blocked
 * or unblocked when a cell opens or a monster lives or dies. UpdateGrids applies UpdateGrid to
 * each offset in the hero's visible-neighbour table, and callers pass the positions it returns to
 * MaskControl.instance.OpenGrid. UpdateGrid moves a cell between eMask, eUnblock and eBlock, using
 * preState as a single saved slot. Two pending position lists hold cells that are waiting to open.
 * Each Update pass opens and drops the entries that IsRemoteMonsterInAtkRange now accepts.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GridWork
{
    /// <summary>
    /// Cells waiting to open once IsRemoteMonsterInAtkRange accepts them; UpdateRemoteMonsterGrids
    /// opens an accepted entry and then removes it.
    /// </summary>
    public static List<Vector2> remoteMonsterGridList = new List<Vector2>();

    /// <summary>
    /// Cells waiting to open; UpdateClearTrapGrids processes them with the same acceptance test and
    /// the same removal as the remote monster list.
    /// </summary>
    public static List<Vector2> trapClearGridList = new List<Vector2>();

    /// <summary>
    /// Assigns a new empty list instead of clearing, so any caller still holding the old list keeps
    /// its old contents.
    /// </summary>
    public static void InitRemoteMonsterGridList()
    {
        remoteMonsterGridList = new List<Vector2>();
    }

    /// <summary>
    /// Walks backwards so that removing the current entry does not shift the lower indices that are
    /// still to be visited.
    /// </summary>
    public static void UpdateRemoteMonsterGrids()
    {
        for (int i = remoteMonsterGridList.Count - 1; i >= 0; i--)
        {
            Vector2 vector = remoteMonsterGridList[i];
            if (IsRemoteMonsterInAtkRange((int)vector.x, (int)vector.y))
            {
                // With isMonster false, UpdateGrid re-evaluates only neighbours that are not
                // eFree. The returned positions then tell OpenGrid which cells were touched.
                Vector2[] open_list = UpdateGrids((int)vector.x, (int)vector.y, false, false, false);
                MaskControl.instance.OpenGrid((int)vector.x, (int)vector.y, open_list);
                remoteMonsterGridList.Remove(vector);
            }
        }
    }

    public static void InitClearTrapGridList()
    {
        trapClearGridList = new List<Vector2>();
    }

    /// <summary>
    /// Uses the same acceptance test as the remote monster list: the entry cell, or a cell with an
    /// empty cross neighbour.
    /// </summary>
    public static void UpdateClearTrapGrids()
    {
        for (int i = trapClearGridList.Count - 1; i >= 0; i--)
        {
            Vector2 vector = trapClearGridList[i];
            if (IsRemoteMonsterInAtkRange((int)vector.x, (int)vector.y))
            {
                Vector2[] open_list = UpdateGrids((int)vector.x, (int)vector.y, false, false, false);
                MaskControl.instance.OpenGrid((int)vector.x, (int)vector.y, open_list);
                trapClearGridList.Remove(vector);
            }
        }
    }

    /// <summary>
    /// Reveals each remote monster whose GetDistanceBetween to curGrid is 4 or less. For each one
    /// it activates the bound object, hides the monster's mask, lights curGrid's torch, opens the
    /// monster cell with an empty neighbour list, and records the monster as visible and its cell
    /// as opened. A monster in range is removed from remoteMonsterList even when no mask or bound
    /// object is found, so it is never checked again.
    /// </summary>
    public static void CheckShowForRemoteMonster(MaskGrid curGrid)
    {
        if (GameData.remoteMonsterList.Count <= 0)
        {
            return;
        }
        // Iterates backwards because Remove shrinks the list during the loop.
        for (int i = GameData.remoteMonsterList.Count - 1; i >= 0; i--)
        {
            Monster monster = GameData.remoteMonsterList[i];
            int distanceBetween = GameData.GetDistanceBetween(curGrid.MatrixPos, monster.matrixPos);
            if (distanceBetween <= 4)
            {
                MaskGrid maskGrid = FindMaskGrid(monster.matrixPos);
                if (maskGrid != null && maskGrid.bindObject != null)
                {
                    maskGrid.bindObject.SetActive(true);
                    maskGrid.SetSelfDisappear();
                    if (curGrid.torch)
                    {
                        curGrid.torch.SetActive(true);
                    }
                    MaskControl.instance.OpenGrid((int)monster.MatrixPos.x, (int)monster.MatrixPos.y, new Vector2[0]);
                    // The IndexOf guard keeps visiableMonsterList free of duplicates.
                    if (GameData.visiableMonsterList.IndexOf(monster) == -1)
                    {
                        GameData.visiableMonsterList.Add(monster);
                    }
                    GameData.openedGridList.Add(monster.MatrixPos);
                }
                GameData.remoteMonsterList.Remove(monster);
            }
        }
    }

    /// <summary>
    /// Looks up each cell by the name "mask_" + row + col across the full gridRows by gridCols
    /// rectangle; for example, row 2 and column 5 gives "mask_25". GameObject.Find returns only
    /// active objects, so masks already hidden by SetSelfDisappear, and absent cells, are left out.
    /// Entries can be null where an object lacks a MaskGrid, which is why the filters below check
    /// for null.
    /// </summary>
    public static List<MaskGrid> GetAllGridList()
    {
        List<MaskGrid> list = new List<MaskGrid>();
        for (int i = 0; i < GameMacro.gridRows; i++)
        {
            for (int j = 0; j < GameMacro.gridCols; j++)
            {
                string gridObjName = "mask_" + i.ToString() + j.ToString();
                GameObject gameObject = GameObject.Find(gridObjName);
                if (gameObject)
                {
                    list.Add(gameObject.GetComponent<MaskGrid>());
                }
            }
        }
        return list;
    }

    /// <summary>
    /// Returns the visible cells in eUnblock, the state where a click opens them.
    /// </summary>
    public static List<MaskGrid> GetUnblockGridList()
    {
        List<MaskGrid> list = new List<MaskGrid>();
        List<MaskGrid> allGridList = GetAllGridList();
        foreach (MaskGrid maskGrid in allGridList)
        {
            if (!(maskGrid == null) && maskGrid.gridState == GridState.eUnblock)
            {
                list.Add(maskGrid);
            }
        }
        return list;
    }

    /// <summary>
    /// Returns visible cells that are either eUnblock or still eMask, skipping blocked ones.
    /// </summary>
    public static List<MaskGrid> GetUnblockAndMaskGridList()
    {
        List<MaskGrid> list = new List<MaskGrid>();
        List<MaskGrid> allGridList = GetAllGridList();
        foreach (MaskGrid maskGrid in allGridList)
        {
            if (!(maskGrid == null))
            {
                if (maskGrid.gridState == GridState.eUnblock || maskGrid.gridState == GridState.eMask)
                {
                    list.Add(maskGrid);
                }
            }
        }
        return list;
    }

    /// <summary>
    /// Returns visible cells that are eBlock or eMask, typed as GridBase for the caller.
    /// </summary>
    public static List<GridBase> GetBlockAndMaskGridList()
    {
        List<GridBase> list = new List<GridBase>();
        List<MaskGrid> allGridList = GetAllGridList();
        foreach (MaskGrid maskGrid in allGridList)
        {
            if (!(maskGrid == null))
            {
                if (maskGrid.gridState == GridState.eBlock || maskGrid.gridState == GridState.eMask)
                {
                    list.Add(maskGrid);
                }
            }
        }
        return list;
    }

    /// <summary>
    /// Returns visible cells whose bound content has the given bind type.
    /// </summary>
    public static List<MaskGrid> GetGridListByBindType(MaskGridBindType type)
    {
        List<MaskGrid> list = new List<MaskGrid>();
        List<MaskGrid> allGridList = GetAllGridList();
        foreach (MaskGrid maskGrid in allGridList)
        {
            if (!(maskGrid == null) && maskGrid.bindType == type)
            {
                list.Add(maskGrid);
            }
        }
        return list;
    }

    /// <summary>
    /// Keeps the cells with no bound content (eUnknow); removes by index from the end so that
    /// RemoveAt leaves the unvisited entries in place.
    /// </summary>
    public static List<MaskGrid> GetUsableGridList()
    {
        List<MaskGrid> allGridList = GetAllGridList();
        for (int i = allGridList.Count - 1; i >= 0; i--)
        {
            if (allGridList[i].bindType != MaskGridBindType.eUnknow)
            {
                allGridList.RemoveAt(i);
            }
        }
        return allGridList;
    }

    /// <summary>
    /// Counts the visible cells that are currently eBlock.
    /// </summary>
    public static int GetBlockGridCount()
    {
        int num = 0;
        List<MaskGrid> allGridList = GetAllGridList();
        foreach (MaskGrid maskGrid in allGridList)
        {
            if (!(maskGrid == null) && maskGrid.gridState == GridState.eBlock)
            {
                num++;
            }
        }
        return num;
    }

    /// <summary>
    /// Returns the up to four orthogonal neighbours of origin, where x is the row and y is the
    /// column, clipped to 0..gridRows-1 and 0..gridCols-1. For example, origin (0,0) yields only
    /// (0,1) and (1,0).
    /// </summary>
    public static List<Vector2> Get4GridPosList(Vector2 origin)
    {
        List<Vector2> list = new List<Vector2>();
        foreach (Vector2 b in new List<Vector2>
        {
            new Vector2(0f, 1f),
            new Vector2(1f, 0f),
            new Vector2(-1f, 0f),
            new Vector2(0f, -1f)
        })
        {
            Vector2 vector = origin + b;
            if (vector.x >= 0f && vector.x < (float)GameMacro.gridRows && vector.y >= 0f && vector.y < (float)GameMacro.gridCols)
            {
                list.Add(vector);
            }
        }
        return list;
    }

    /// <summary>
    /// Same neighbours and clipping as Get4GridPosList, resolved to MaskGrid; positions whose mask
    /// is missing or inactive are skipped.
    /// </summary>
    public static List<MaskGrid> Get4GridList(Vector2 origin)
    {
        List<MaskGrid> list = new List<MaskGrid>();
        foreach (Vector2 b in new List<Vector2>
        {
            new Vector2(0f, 1f),
            new Vector2(1f, 0f),
            new Vector2(-1f, 0f),
            new Vector2(0f, -1f)
        })
        {
            Vector2 vector = origin + b;
            if (vector.x >= 0f && vector.x < (float)GameMacro.gridRows && vector.y >= 0f && vector.y < (float)GameMacro.gridCols)
            {
                MaskGrid maskGrid = FindMaskGrid(vector);
                if (maskGrid != null)
                {
                    list.Add(maskGrid);
                }
            }
        }
        return list;
    }

    /// <summary>
    /// Adds the four diagonals to the orthogonal offsets, with the same clipping. Origin (0,0)
    /// yields (0,1), (1,0) and (1,1), in that order.
    /// </summary>
    public static List<Vector2> Get8GridPosList(Vector2 origin)
    {
        List<Vector2> list = new List<Vector2>();
        foreach (Vector2 b in new List<Vector2>
        {
            new Vector2(0f, 1f),
            new Vector2(1f, 0f),
            new Vector2(-1f, 0f),
            new Vector2(0f, -1f),
            new Vector2(-1f, 1f),
            new Vector2(1f, 1f),
            new Vector2(-1f, -1f),
            new Vector2(1f, -1f)
        })
        {
            Vector2 vector = origin + b;
            if (vector.x >= 0f && vector.x < (float)GameMacro.gridRows && vector.y >= 0f && vector.y < (float)GameMacro.gridCols)
            {
                list.Add(vector);
            }
        }
        return list;
    }

    /// <summary>
    /// Eight-neighbour version of Get4GridList; only cells whose active mask is found are returned.
    /// </summary>
    public static List<MaskGrid> Get8GridList(Vector2 origin)
    {
        List<MaskGrid> list = new List<MaskGrid>();
        foreach (Vector2 b in new List<Vector2>
        {
            new Vector2(0f, 1f),
            new Vector2(1f, 0f),
            new Vector2(-1f, 0f),
            new Vector2(0f, -1f),
            new Vector2(-1f, 1f),
            new Vector2(1f, 1f),
            new Vector2(-1f, -1f),
            new Vector2(1f, -1f)
        })
        {
            Vector2 vector = origin + b;
            if (vector.x >= 0f && vector.x < (float)GameMacro.gridRows && vector.y >= 0f && vector.y < (float)GameMacro.gridCols)
            {
                MaskGrid maskGrid = FindMaskGrid(vector);
                if (maskGrid != null)
                {
                    list.Add(maskGrid);
                }
            }
        }
        return list;
    }

    /// <summary>
    /// Re-evaluates one cell's block state. The cell must lie inside the row's column span and have
    /// an active mask. An invisible hero forces the cell to eUnblock. A live monster blocks eMask
    /// and eUnblock cells and saves their prior state in preState. Otherwise, a dead monster, a
    /// non-monster update on a cell that is not eFree, or isIgnore, restores or unblocks the cell,
    /// unless a blocking monster is still adjacent.
    /// </summary>
    protected static void UpdateGrid(int row, int col, bool isMonster, bool isLive, bool isVertexWork, bool isIgnore)
    {
        // Out-of-range cells are ignored silently, so callers can pass offsets that fall off the
        // board.
        if (row < 0 || row >= GameMacro.gridRows || col < GameData.GetColumnStartNumByRow(row) || col >= GameData.GetColumnEndNumByRow(row))
        {
            return;
        }
        GameObject gameObject = GameObject.Find(MaskGrid.GetGridObjName(row, col));
        if (gameObject && gameObject.activeSelf)
        {
            MaskGrid component = gameObject.GetComponent<MaskGrid>();
            if (component)
            {
                Hero curHero = Hero.GetCurHero();
                // While the hero is invisible, every touched cell is unblocked, whatever the
                // monster flags say.
                if (curHero != null && curHero.IsHasBuffState(ActorBuffState.eInvisible))
                {
                    component.gridState = GridState.eUnblock;
                    component.ChangeMask(component.gridState);
                }
                else
                {
                    if (isMonster && isLive)
                    {
                        if (component.gridState == GridState.eMask || component.gridState == GridState.eUnblock)
                        {
                            // preState keeps the pre-block state so that a later restore, when the
                            // monster dies, can bring it back.
                            component.preState = component.gridState;
                            component.gridState = GridState.eBlock;
                            component.ChangeMask(component.gridState);
                            return;
                        }
                    }
                    if ((isMonster && !isLive) || (!isMonster && component.gridState != GridState.eFree) || isIgnore)
                    {
                        // With AllGridBlockAffix enabled, the cell stays eBlock and its mask is
                        // not redrawn. Only preState is set to eUnblock when no monster is
                        // adjacent, and in vertex mode a saved eMask is kept.
                        if (AllGridBlockAffix.isEnable)
                        {
                            if (!isVertexWork)
                            {
                                if (!CheckMonstersAround(row, col))
                                {
                                    component.preState = GridState.eUnblock;
                                }
                            }
                            else if (!CheckMonstersAround(row, col) && component.preState != GridState.eMask)
                            {
                                component.preState = GridState.eUnblock;
                            }
                            component.gridState = GridState.eBlock;
                            return;
                        }
                        // isIgnore skips the adjacent-monster test. Without it, a neighbouring
                        // awake close-range monster keeps the cell blocked.
                        if (!CheckMonstersAround(row, col) || isIgnore)
                        {
                            // Restores the saved state once and clears the slot, so the same saved
                            // state is not applied twice.
                            if (component.preState != GridState.eUnknow)
                            {
                                component.gridState = component.preState;
                                component.preState = GridState.eUnknow;
                            }
                            // Outside vertex mode, the restored state is overridden to eUnblock.
                            // In vertex mode, the restored state stands; for example, a saved
                            // eMask stays masked.
                            if (!isVertexWork)
                            {
                                component.gridState = GridState.eUnblock;
                            }
                            component.ChangeMask(component.gridState);
                        }
                        else if (!isVertexWork)
                        {
                            // A monster is still adjacent, so the cell stays as it is but will
                            // unblock when a later pass restores preState.
                            component.preState = GridState.eUnblock;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Needs a current hero, whose heroType selects the visible-neighbour offset table. It returns
    /// one position per offset, in table order, including positions that UpdateGrid skipped as out
    /// of range. For a monster, it then also updates the GameMacro.neighbors cells; a dead monster
    /// uses vertex mode there.
    /// </summary>
    public static Vector2[] UpdateGrids(int row, int col, bool isMonster, bool isLive = true, bool isIgnore = false)
    {
        bool isVertexWork = false;
        int[,] visibleNeighborsByHeroType = Hero.GetVisibleNeighborsByHeroType(Hero.GetCurHero().heroType);
        Vector2[] array = new Vector2[visibleNeighborsByHeroType.GetLength(0)];
        for (int i = 0; i < visibleNeighborsByHeroType.GetLength(0); i++)
        {
            GridWork.UpdateGrid(row + visibleNeighborsByHeroType[i, 0], col + visibleNeighborsByHeroType[i, 1], isMonster, isLive, isVertexWork, isIgnore);
            // For example, row 3 and column 4 with offset (-1, 0) give the position (2, 4).
            array[i] = new Vector2((float)(row + visibleNeighborsByHeroType[i, 0]), (float)(col + visibleNeighborsByHeroType[i, 1]));
        }
        if (isMonster)
        {
            if (!isLive)
            {
                isVertexWork = true;
            }
            for (int j = 0; j < GameMacro.neighbors.GetLength(0); j++)
            {
                GridWork.UpdateGrid(row + GameMacro.neighbors[j, 0], col + GameMacro.neighbors[j, 1], isMonster, isLive, isVertexWork, isIgnore);
            }
        }
        return array;
    }

    /// <summary>
    /// True only for an in-bounds cell holding an active monster object with close attack range
    /// that is not asleep, not petrified, and not in the eUnblock behaviour state; only such
    /// monsters block the cells around them.
    /// </summary>
    public static bool CheckMonsterInGrid(int row, int col)
    {
        if (row < 0 || row >= GameMacro.gridRows || col < GameData.GetColumnStartNumByRow(row) || col >= GameData.GetColumnEndNumByRow(row))
        {
            return false;
        }
        GameObject gameObject = GameObject.Find(MonsterBase.GetMonsterObjName(row, col));
        if (gameObject)
        {
            Monster component = gameObject.GetComponent<Monster>();
            if (component != null && component.rangeMode == AttackRange.eClose && !component.IsHasDebuffState(ActorDebuffState.eSleep) && !component.IsHasDebuffState(ActorDebuffState.ePetrochemical) && !component.IsHasBehaviorState(ActorBehaviorState.eUnblock))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Checks the cells at the GameMacro.neighbors offsets and stops at the first blocking monster.
    /// </summary>
    public static bool CheckMonstersAround(int row, int col)
    {
        bool result = false;
        for (int i = 0; i < GameMacro.neighbors.GetLength(0); i++)
        {
            if (CheckMonsterInGrid(row + GameMacro.neighbors[i, 0], col + GameMacro.neighbors[i, 1]))
            {
                result = true;
                break;
            }
        }
        return result;
    }

    /// <summary>
    /// Out-of-range cells count as not empty. An in-bounds cell is empty when neither an active
    /// mask nor an active monster object is found at it.
    /// </summary>
    public static bool CheckGridIsNull(int row, int col)
    {
        if (row < 0 || row >= GameMacro.gridRows || col < GameData.GetColumnStartNumByRow(row) || col >= GameData.GetColumnEndNumByRow(row))
        {
            return false;
        }
        GameObject gameObject = GameObject.Find(MaskGrid.GetGridObjName(row, col));
        GameObject gameObject2 = GameObject.Find(MonsterBase.GetMonsterObjName(row, col));
        return !gameObject && !gameObject2;
    }

    /// <summary>
    /// The entry cell always qualifies. Any other cell qualifies when at least one
    /// GameMacro.neighborsCross cell is empty.
    /// </summary>
    public static bool IsRemoteMonsterInAtkRange(int row, int col)
    {
        if (row == (int)GameData.entryVector.x && col == (int)GameData.entryVector.y)
        {
            return true;
        }
        bool result = false;
        for (int i = 0; i < GameMacro.neighborsCross.GetLength(0); i++)
        {
            if (GridWork.CheckGridIsNull(row + GameMacro.neighborsCross[i, 0], col + GameMacro.neighborsCross[i, 1]))
            {
                result = true;
                break;
            }
        }
        return result;
    }

    /// <summary>
    /// Coordinates are truncated to int before building the name. Returns null when no active
    /// object has that name.
    /// </summary>
    public static MaskGrid FindMaskGrid(Vector2 matirxPos)
    {
        GameObject gameObject = GameObject.Find(MaskGrid.GetGridObjName((int)matirxPos.x, (int)matirxPos.y));
        if (gameObject == null)
        {
            return null;
        }
        return gameObject.GetComponent<MaskGrid>();
    }

    /// <summary>
    /// True as soon as one cell at the neighbors offsets has an active mask bound to the given
    /// type.
    /// </summary>
    public static bool CheckElementAroundByType(Vector2 matrixPos, MaskGridBindType type)
    {
        bool result = false;
        for (int i = 0; i < GameMacro.neighbors.GetLength(0); i++)
        {
            Vector2 matirxPos = matrixPos + new Vector2((float)GameMacro.neighbors[i, 0], (float)GameMacro.neighbors[i, 1]);
            MaskGrid maskGrid = FindMaskGrid(matirxPos);
            if (maskGrid != null && maskGrid.bindType == type)
            {
                result = true;
                break;
            }
        }
        return result;
    }

    /// <summary>
    /// Like CheckElementAroundByType for eTrap, but the bound object must also carry a RockTrap
    /// component.
    /// </summary>
    public static bool CheckElementAroundForRock(Vector2 matrixPos)
    {
        bool result = false;
        for (int i = 0; i < GameMacro.neighbors.GetLength(0); i++)
        {
            Vector2 matirxPos = matrixPos + new Vector2((float)GameMacro.neighbors[i, 0], (float)GameMacro.neighbors[i, 1]);
            MaskGrid maskGrid = FindMaskGrid(matirxPos);
            if (maskGrid != null && maskGrid.bindType == MaskGridBindType.eTrap)
            {
                GameObject bindObject = maskGrid.bindObject;
                if (bindObject != null && bindObject.GetComponent<RockTrap>() != null)
                {
                    result = true;
                    break;
                }
            }
        }
        return result;
    }
}
