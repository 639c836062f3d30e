/*
 * Holds a grid of revealed flags, sized gridRows by gridCols, with one shared instance that is
 * either created on demand or taken from Awake. Reset and ResetEx rebuild the grid either fully
 * covered or fully open. OpenGrid reveals one cell plus any cells given in a list. DrawGrid writes
 * a single cell and ignores coordinates outside the grid.
 */
using UnityEngine;

// 战争迷雾：记录每个格子是否已被揭开（maskMatrix），由场景栈保存/恢复
public class MaskControl : MonoBehaviour
{
    private static MaskControl mInstance;

    public static MaskControl instance
    {
        get
        {
            if (mInstance == null)
            {
                // When no instance exists yet, a new GameObject is created. Its Awake also sets
                // mInstance to the same component.
                mInstance = new GameObject("MaskControl").AddComponent<MaskControl>();
            }
            return mInstance;
        }
    }

    // 迷雾贴图（仅表现），随场景栈保存
    public Texture2D doneTexture;

    // true = 已揭开
    public bool[,] maskMatrix = new bool[GameMacro.gridRows, GameMacro.gridCols];

    void Awake()
    {
        mInstance = this;
    }

    public void Reset()
    {
        ResetEx(true);
    }

    // isMasked: 是否全部盖上迷雾；false 则全部揭开
    public void ResetEx(bool isMasked)
    {
        doneTexture = null;
        // A new bool array is all false, which means every cell is masked.
        maskMatrix = new bool[GameMacro.gridRows, GameMacro.gridCols];
        if (!isMasked)
        {
            OpenAllMask();
        }
    }

    public void OpenGrid(int r, int c, Vector2[] list = null)
    {
        DrawGrid(r, c, MaskExploreType.eOpened);
        if (list != null)
        {
            for (int i = 0; i < list.Length; i++)
            {
                // Each vector's x is the row and y the column, both cut to ints. Cells outside the
                // grid are ignored by DrawGrid.
                DrawGrid((int)list[i].x, (int)list[i].y, MaskExploreType.eExplore);
            }
        }
    }

    public void OpenAllMask()
    {
        for (int r = 0; r < maskMatrix.GetLength(0); r++)
        {
            for (int c = 0; c < maskMatrix.GetLength(1); c++)
            {
                maskMatrix[r, c] = true;
            }
        }
    }

    public void DrawGrid(int r, int c, MaskExploreType type)
    {
        if (r < 0 || c < 0 || r >= maskMatrix.GetLength(0) || c >= maskMatrix.GetLength(1))
        {
            return;
        }
        // Every type except eMasked reveals the cell, so eOpened and eExplore both store true.
        maskMatrix[r, c] = type != MaskExploreType.eMasked;
    }

    // 场景切换后重建迷雾（恢复的矩阵为空时按当前格子尺寸新建）
    public void Flush()
    {
        // A restored matrix can arrive as null. An existing matrix is kept as it is, even if its
        // size differs from the current grid.
        if (maskMatrix == null)
        {
            maskMatrix = new bool[GameMacro.gridRows, GameMacro.gridCols];
        }
    }
}
