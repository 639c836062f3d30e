using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Base for every object placed on the battle grid. Per cell, an alone item adds 1 and a coexist
/// item adds 0.0001, so three coexisting items give 0.0003 and the cell stays shareable below 1.
/// </summary>
public class GridBase : MonoBehaviour {
    //value 0.0f means grid not used,value >= 1.0f means grid used,and so on.
    //value in [0.0f,1.0f) means grid be allowed for coexist
    public static float[,] gridUsedList = new float[GameMacro.gridRows, GameMacro.gridCols];
    /// <summary>
    /// Edges not yet handed out by GetEdgeUsableGridList; each call removes one.
    /// </summary>
    public static List<ToolTipAlignType> gridEdgeUsedList = new List<ToolTipAlignType>();

    public Vector2 matrixPos;
    public GridOccupancyType occupancyType = GridOccupancyType.eOccupancyAlone;

    /// <summary>
    /// Static, so the 0.25 s debounce is shared by every grid object: a click on one blocks clicks
    /// on any other inside that window.
    /// </summary>
    private static float mClickTime = 0;


	public GridBase()
	{
	}

	public virtual void OnLeftClick()
	{
	}

	public virtual void OnRightClick()
	{		
	}

	public virtual void OnCursorOn()
	{
	}

	public virtual void OnCursorOff()
	{
		CustomCursor.Instance.Type = CustomCursorType.eNormal;
	}

	public void OnHover(bool isOver)
	{
		if(isOver)
		{
			OnCursorOn();
		}
		else
		{
			OnCursorOff();
		}
	}

    /// <summary>
    /// Get or Set of MatrixPos
    /// </summary>
    public Vector2 MatrixPos
    {
        get { return matrixPos; }
        set { matrixPos = value; }
    }

    protected virtual void OnClick()
    {
        if (Mathf.Abs(mClickTime - Time.time) > 0.25f)
        {
            mClickTime = Time.time;

            // Left is checked first. A click matching neither button still uses up the debounce
            // window.
            if (Input.GetMouseButtonUp(0))
            {
                OnLeftClick();
            }
            else if (Input.GetMouseButtonUp(1))
            {
                OnRightClick();
            }
        }
    }

    /// <summary>
    /// A long press acts as a right click and also resets the cursor.
    /// </summary>
    void OnLongPress()
    {
        OnRightClick();
        CustomCursor.Instance.Type = CustomCursorType.eNormal;
    }

    protected virtual void Awake()
    {

    }

    protected virtual void Start()
    {
    }

    public void SetOccupancy()
    {
       SetOccupancyByType(matrixPos, occupancyType);
    }

    public void RemoveOccupancy()
    {
        RemoveOccupancyByType(matrixPos, occupancyType);
    }

    /// <summary>
    /// Reset the position of grid-based object by its row and col.
    /// it's used to adjust the position according by child node assign different transform property
    /// </summary>
    public virtual void FitPosition()
    {
        Vector3 oldLocalPos = this.transform.localPosition;
        this.transform.localPosition = GetPositionInGameScene((int)matrixPos.x,(int)matrixPos.y,oldLocalPos.z);
    }

    /// <summary>
    /// Same as FitPosition but shifted by half the resolution on each axis, e.g. 1280 by 720
    /// subtracts (640, 360).
    /// </summary>
    public void FitPositionTk2Ngui()
    {
        Vector3 oldLocalPos = this.transform.localPosition;
        this.transform.localPosition = GetPositionInGameScene((int)matrixPos.x, (int)matrixPos.y, oldLocalPos.z) 
            - new Vector3(GameData.resolution.x / 2, GameData.resolution.y / 2,0);
    }

    /// <summary>
    /// Rows grow downward: row 2, col 3 gives (left + 3 * width, top - 2 * height). The main scene
    /// and sub-scenes use different origins.
    /// </summary>
    public static Vector3 GetPositionInGameScene(int row, int col, float z = 0f)
    {
        int leftOrigin = GameData.curSceneType == SceneType.eMain ? GameMacro.layoutLeftOrigin : GameMacro.layoutSubSceneLeftOrigin; //layout left origin in current scene
        int topOrigin  = GameData.curSceneType == SceneType.eMain ? GameMacro.layoutTopOrigin  : GameMacro.layoutSubSceneTopOrigin;  //layout top origin in current scene
        int width      = GameMacro.gridWidth;                                                                                          //grid width
        float height   = GameMacro.gridHeight;                                                                                         //grid height
        return new Vector3(leftOrigin + col * width, topOrigin - row * height, z);
    }

    /// <summary>
    /// Starts a fresh layout: every cell is set to free and all four edges become available again.
    /// </summary>
    public static void InitGridUsedList()
    {
        gridUsedList = new float[GameMacro.gridRows, GameMacro.gridCols];
        for (int i = 0; i < gridUsedList.GetLength(0); i++)
        {
            for (int j = 0; j < gridUsedList.GetLength(1); j++)
            {
                gridUsedList[i, j] = 0.0f;
            }
        }

        InitGridEdgeUsedList();
    }

    /// <summary>
    /// Relies on ToolTipAlignType values 0 to 3 being the four edges handled in
    /// GetEdgeUsableGridList.
    /// </summary>
    protected static void InitGridEdgeUsedList()
    {
        gridEdgeUsedList = new List<ToolTipAlignType>();
        for (int i = 0; i < 4; i++)
        {
            gridEdgeUsedList.Add((ToolTipAlignType)i);
        }
    }

    /// <summary>
    /// Alone needs exactly 0; coexist accepts [0, 1), meaning empty or only coexisting items; none
    /// accepts any non-negative value. Any other type gets an empty list.
    /// </summary>
    public static List<Vector2> GetUsableGridListForType(GridOccupancyType type)
    {
        List<Vector2> tempUsableGridList = new List<Vector2>();
        if (type == GridOccupancyType.eOccupancyAlone)
        {
            for (int i = 0; i < gridUsedList.GetLength(0); i++)
            {
                for (int j = 0; j < gridUsedList.GetLength(1); j++)
                {
                    if (gridUsedList[i, j] == 0.0f)
                    {
                        tempUsableGridList.Add(new Vector2(i, j));
                    }
                }
            }

            return tempUsableGridList;
        }
        else if (type == GridOccupancyType.eOccupancyCoexist)
        {
            for (int i = 0; i < gridUsedList.GetLength(0); i++)
            {
                for (int j = 0; j < gridUsedList.GetLength(1); j++)
                {
                    if (gridUsedList[i, j] >= 0.0f && gridUsedList[i, j] < 1.0f)
                    {
                        tempUsableGridList.Add(new Vector2(i, j));
                    }
                }
            }

            return tempUsableGridList;
        }
        else if (type == GridOccupancyType.eOccupancyNone)
        {
            for (int i = 0; i < gridUsedList.GetLength(0); i++)
            {
                for (int j = 0; j < gridUsedList.GetLength(1); j++)
                {
                    if (gridUsedList[i, j] >= 0.0f)
                    {
                        tempUsableGridList.Add(new Vector2(i, j));
                    }
                }
            }

            return tempUsableGridList;
        }
        else
            return tempUsableGridList;
    }

    public static void SetOccupancyByType(Vector2 matrixPos, GridOccupancyType occupancyType)
    {
        // In the arena occupancy is never recorded, and IsOccupancyByType reports every cell as
        // taken.
        if (GameData.isInArena)
            return;
        if (occupancyType == GridOccupancyType.eOccupancyCoexist)
        {
            // Set and Remove must be paired with the same type, or the cell value no longer
            // returns to its previous level.
            gridUsedList[(int)matrixPos.x, (int)matrixPos.y] += 0.0001f;
        }
        else if(occupancyType == GridOccupancyType.eOccupancyAlone)
        {
            gridUsedList[(int)matrixPos.x, (int)matrixPos.y] += 1;
        }
    }

    public static void RemoveOccupancyByType(Vector2 matrixPos, GridOccupancyType occupancyType)
    {
        if (GameData.isInArena)
            return;
        if (occupancyType == GridOccupancyType.eOccupancyCoexist)
        {
            gridUsedList[(int)matrixPos.x, (int)matrixPos.y] -= 0.0001f;
        }
        else if (occupancyType == GridOccupancyType.eOccupancyAlone)
        {
            gridUsedList[(int)matrixPos.x, (int)matrixPos.y] -= 1;
        }
    }

    public static bool IsOccupancyByType(Vector2 matrixPos, GridOccupancyType occupancyType)
    {
        if (GameData.isInArena)
            return true;
        switch (occupancyType)
        {
            case GridOccupancyType.eOccupancyNone:
                {
                    return false;
                }
            case GridOccupancyType.eOccupancyCoexist:
                {
                    // A cell holding only coexisting items counts as free for another coexist
                    // item.
                    if ((gridUsedList[(int)matrixPos.x, (int)matrixPos.y] >= 0.0f && gridUsedList[(int)matrixPos.x, (int)matrixPos.y] <= 0.9999f))
                        return false;
                    else
                        return true;
                }
            case GridOccupancyType.eOccupancyAlone:
                {
                    if (gridUsedList[(int)matrixPos.x, (int)matrixPos.y] == 0.0f)
                        return false;
                    else
                        return true;
                }
            default:
                return true;
        }
    }

    /// <summary>
    /// Returns Vector2.zero when no cell qualifies.
    /// </summary>
    public static Vector2 GetRandomVectorByType(GridOccupancyType occupancyType)
    {
        List<Vector2> tempUsableGrid = GetUsableGridListForType(occupancyType);
        if (tempUsableGrid.Count == 0)
        {
            return Vector2.zero;
        }

        int index = Random.Range(0, tempUsableGrid.Count);
        return tempUsableGrid[index];
    }

    
    /// <summary>
    /// Returns null once all four edges are used, so there are at most four lists per
    /// InitGridUsedList.
    /// </summary>
    public static List<Vector2> GetEdgeUsableGridList()
    {
        if (gridEdgeUsedList.Count == 0)
            return null;
        List<Vector2> tempUsableGrid = new List<Vector2>();
        //pick one of the four edges and collect its free grids
        int left_col = gridUsedList.GetLength(0) - 1;
        int right_col = gridUsedList.GetLength(1) - 1;
        int left_row = 0;
        int right_row = 0;

        int tempIndex = Random.Range(0, gridEdgeUsedList.Count);
        ToolTipAlignType type = gridEdgeUsedList[tempIndex];
        gridEdgeUsedList.RemoveAt(tempIndex);
        switch (type)
        {
            case ToolTipAlignType.eLeft:
                {
                    left_col = left_row;
                    right_row++;
                    right_col--;
                } break;
            case ToolTipAlignType.eRight:
                {
                    left_row = left_col;
                    right_row++;
                    right_col--;
                } break;
            case ToolTipAlignType.eTop:
                {
                    right_row = right_col;
                    left_row++;
                    left_col--;
                } break;
            case ToolTipAlignType.eBottom:
                {
                    right_col = right_row;
                    left_row++;
                    left_col--;
                } break;
        }

        for (int i = left_row; i <= left_col; i++)
        {
            for (int j = right_row; j <= right_col; j++)
            {
                if (gridUsedList[i, j] == 0.0f)
                    tempUsableGrid.Add(new Vector2(i, j));
            }
        }

        return tempUsableGrid;
    }

    /// <summary>
    /// Skipped in boss battles and the sub-arena; otherwise reveals the cells that GridWork reports
    /// around this one.
    /// </summary>
    public virtual void UpdateGrids(bool isMonster = false,bool isAlive = false, bool isIgnore = false)
    {        
        if (GameData.isBossBattle || GameData.curSceneType == SceneType.eSubArena)
            return;
        Vector2[] dirtyGrids = GridWork.UpdateGrids((int)matrixPos.x, (int)matrixPos.y, isMonster, isAlive, isIgnore);
        MaskControl.instance.OpenGrid((int)matrixPos.x, (int)matrixPos.y, dirtyGrids);
    }
}
