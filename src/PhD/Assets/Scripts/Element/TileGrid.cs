/*
 * Floor tile cell, located by its "grid_" + row + col object name; a left click passes the tile to
 * PropUI.SetGrid.
 */
using System.Collections.Generic;
using UnityEngine;

public class TileGrid : GridBase
{
    public UISprite gridSprite;

    public static string GetGridObjName(int row, int col)
    {
        return "grid_" + row + col;
    }

    public static TileGrid FindTileGrid(Vector2 matirxPos)
    {        
        // Returns null when no object has that name, and GetComponent gives null if the object has
        // no TileGrid.
        GameObject obj = GameObject.Find(TileGrid.GetGridObjName((int)matirxPos.x, (int)matirxPos.y));
        if (obj == null)
        {
            return null;
        }
        return obj.GetComponent<TileGrid>();
    }

    public static List<GridBase> GetUsableTileGridList()
    {
        List<GridBase> list = new List<GridBase>();
        // Positions without a tile object are skipped, so the list can be shorter than
        // usableGridList.
        foreach (Vector2 pos in GameData.usableGridList)
        {
            TileGrid grid = FindTileGrid(pos);
            if(grid != null)
            {
                list.Add(grid);
            }            
        }
        return list;
    }

    public override void OnLeftClick()
    {
        PropUI.SetGrid(this);
    }

    public override void OnRightClick()
    {
        
    }
}
