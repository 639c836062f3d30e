/*
 * Builds the decorative frame of wall, column and corner pieces around the battle grid, then
 * scatters loose stone pieces outside it. Generate is the entry point: it clears and refills four
 * static side lists and four static corner references, then calls GenerateSpaceWall, which reads
 * those corner positions, so the corners must exist before it runs. Every piece is cloned from one
 * prefab whose first child holds the background sprite and whose child named "mask" covers it.
 * DisplayWall later hides the masks of the pieces next to a given grid cell.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class WallFactory
{
    /// <summary>
    /// Side walls in creation order. topList and bottomList hold one entry per grid column and
    /// leftList and rightList one per grid row, so DisplayWall can index them directly by a cell's
    /// column or row.
    /// </summary>
    public static List<GameObject> topList = new List<GameObject>();
    public static List<GameObject> bottomList = new List<GameObject>();
    public static List<GameObject> leftList = new List<GameObject>();
    public static List<GameObject> rightList = new List<GameObject>();

    /// <summary>
    /// Corner pieces set by Generate. GenerateSpaceWall and DisplayWall dereference them, so both
    /// need Generate to have run first.
    /// </summary>
    public static GameObject leftTop;
    public static GameObject rightTop;
    public static GameObject leftBottom;
    public static GameObject rightBottom;

    /// <summary>
    /// Loads the prefab from Resources by path, clones it under the object named parentLayer, and
    /// places it at pos in that parent's local space with unit scale. Every clone is named "wall",
    /// so pieces are told apart only through the static lists and fields.
    /// </summary>
    protected static GameObject GenerateInst (string prefabName, string parentLayer, Vector3 pos)
    {
        GameObject prefab = Resources.Load(prefabName, typeof(GameObject)) as GameObject;
        GameObject inst = GameObject.Instantiate(prefab);
        inst.name = "wall";
        // The parent is set before localPosition so that pos is applied in the layer's space.
        // GameObject.Find only returns active objects, so the layer must be active.
        inst.transform.parent = GameObject.Find(parentLayer).transform;
        inst.transform.localPosition = pos;
        inst.transform.localScale = Vector3.one;
        inst.SetActive(true);

        return inst;
    }

    protected static void SetWallSprite(GameObject obj)
    {
        // Unity's integer Random.Range excludes its upper bound, so idx is 1, 2 or 3 and one of
        // three sprite variants is used.
        int idx = UnityEngine.Random.Range(1, 4);
        string spriteName = "wall_0" + idx;
        SetBg(obj, spriteName);
    }

    /// <summary>
    /// Swaps the wall sprite for one of three column variants. Only when needTorch is set does it
    /// spawn a fire torch at position and hide it. If GridWork finds a mask grid at matrix, the
    /// grid and the torch are then linked both ways; if no grid is found, the torch stays hidden
    /// and unlinked.
    /// </summary>
    protected static void SetColumnSprite(GameObject obj, bool needTorch, Vector2 matrix, Vector3 position)
    {
        int idx = UnityEngine.Random.Range(1, 4);
        string spriteName = "column_0" + idx;
        SetBg(obj, spriteName);
        
        if (needTorch)
        {
            GameObject torch = SkillFxManager.ShowFireTorch(position);
            torch.SetActive(false);
            
            MaskGrid grid = GridWork.FindMaskGrid(matrix);
            if(grid)
            {
                grid.torch = torch;
                FireTorch ft = torch.AddComponent<FireTorch>();
                ft.bindMask = grid;
            }
        }
    }

    /// <summary>
    /// Sets the sprite on the UISprite of the first child and resizes it to the sprite's native
    /// size. It returns that sprite so callers can size the mask from it or read its atlas.
    /// </summary>
    protected static UISprite SetBg(GameObject obj, string spriteName)
    {
        UISprite sprite = obj.transform.GetChild(0).gameObject.GetComponent<UISprite>();
        sprite.spriteName = spriteName;
        sprite.MakePixelPerfect(false);
        return sprite;
    }
    
    /// <summary>
    /// Resizes the second child's sprite to match the wall sprite. Only the corners call this,
    /// after SetBg has already given the sprite its native size.
    /// </summary>
    protected static void SetMask(GameObject obj, UISprite wallSprite)
    {
        UISprite mask = obj.transform.GetChild(1).gameObject.GetComponent<UISprite>();
        mask.width = wallSprite.width;
        mask.height = wallSprite.height;
    }

    /// <summary>
    /// Shows or hides the child named "mask"; hiding it uncovers the piece underneath.
    /// </summary>
    protected static void DisplayMask(GameObject obj, bool display = true)
    {
        Transform tMask = obj.transform.Find("mask");
        UISprite mask = tMask.GetComponent<UISprite>();
        mask.gameObject.SetActive(display);
    }

    /// <summary>
    /// Returns the indexes along one side that get a column sprite, chosen by the number of grid
    /// cells on that side. A count of 5 gives [2], 6 gives [1, 4], 8 gives [2, 5], and any other
    /// count gives an empty list, so that side gets no columns.
    /// </summary>
    protected static List<int> GenerateColumn(int gridCount)
    {
        List<int> columnList = new List<int>();
        if (gridCount == 5)
        {
            columnList.Add(2);
        }
        else if (gridCount == 6)
        {
            columnList.Add(1);
            columnList.Add(4);
        }
        else if (gridCount == 8)
        {
            columnList.Add(2);
            columnList.Add(5);
        }

        return columnList;
    }

    /// <summary>
    /// When withMask is false, every piece's mask is hidden straight away. When it is true, the
    /// masks stay until DisplayWall removes them.
    /// </summary>
    public static void Generate(bool withMask)
    {
        // Clearing keeps each list's indexes aligned with the walls made by this call.
        topList.Clear();
        bottomList.Clear();
        leftList.Clear();
        rightList.Clear();

        // Top and bottom share the column layout taken from the column count, and left and right
        // share the one taken from the row count, so opposite sides mirror each other.
        List<int> topColumn = GenerateColumn(GameMacro.gridCols);
        List<int> leftColumn = GenerateColumn(GameMacro.gridRows);

        for (int i = 0; i < GameMacro.gridCols; ++i)
        {
            // The top side sits at first index -1, one step before the first row, and is nudged 5
            // units further up. The bottom uses gridRows, and left and right use -1 and gridCols
            // as the second index.
            GameObject wall = GenerateInst(GameData.GetBattlePrefabPath("wall"), "battleLayer0", MaskGrid.Det2Pos(-1, i, 0) + new Vector3(0,5,0));
            SetWallSprite(wall);
            topList.Add(wall);
            // Only top walls get torches. Each torch is placed 10 units above its wall and bound
            // to cell (0, i).
            if (topColumn.IndexOf(i) != -1)
            {
                SetColumnSprite(wall, true, new Vector2(0, i), wall.transform.localPosition + new Vector3(0, 10, 0));
            }

            if (!withMask)
            {
                DisplayMask(wall, false);
            }
        }

        for (int i = 0; i < GameMacro.gridCols; ++i)
        {
            GameObject wall = GenerateInst(GameData.GetBattlePrefabPath("wall"), "battleLayer0", MaskGrid.Det2Pos(GameMacro.gridRows, i, 0) + new Vector3(0,-5,0));
            // Bottom walls reuse the top sprite turned 180 degrees. Left and right are turned by
            // 90 and -90 degrees in the same way.
            wall.transform.Rotate(new Vector3(0f, 0f, 180f));
            SetWallSprite(wall);
            bottomList.Add(wall);
            if (topColumn.IndexOf(i) != -1)
            {
                // On the other three sides, a column is only a sprite swap; no torch is made.
                SetColumnSprite(wall, false, Vector2.zero, Vector3.zero);
            }

            if (!withMask)
            {
                DisplayMask(wall, false);
            }
        }

        for (int i = 0; i < GameMacro.gridRows; ++i)
        {
            GameObject wall = GenerateInst(GameData.GetBattlePrefabPath("wall"), "battleLayer0", MaskGrid.Det2Pos(i,-1,0) + new Vector3(-5,0,0));
            wall.transform.Rotate(new Vector3(0f, 0f, 90f));
            SetWallSprite(wall);
            leftList.Add(wall);
            if (leftColumn.IndexOf(i) != -1)
            {
                SetColumnSprite(wall, false, Vector2.zero, Vector3.zero);
            }

            if (!withMask)
            {
                DisplayMask(wall, false);
            }
        }

        for (int i = 0; i < GameMacro.gridRows; ++i)
        {
            GameObject wall = GenerateInst(GameData.GetBattlePrefabPath("wall"), "battleLayer0", MaskGrid.Det2Pos(i,GameMacro.gridCols,0) + new Vector3(5,0,0));
            wall.transform.Rotate(new Vector3(0f, 0f, -90f));
            SetWallSprite(wall);
            rightList.Add(wall);
            if (leftColumn.IndexOf(i) != -1)
            {
                SetColumnSprite(wall, false, Vector2.zero, Vector3.zero);
            }

            if (!withMask)
            {
                DisplayMask(wall, false);
            }
        }

        // Each corner sits at a diagonal position outside the grid, offset 5 units outward on both
        // axes. All four use "corner_01", rotated by 0, -90, 90 or 180 degrees for their position.
        GameObject cornerLeftTop = GenerateInst(GameData.GetBattlePrefabPath("wall"), "battleLayer0", MaskGrid.Det2Pos(-1, -1, 0) + new Vector3(-5,5,0));
        UISprite sprite = SetBg(cornerLeftTop, "corner_01");
        SetMask(cornerLeftTop, sprite);
        leftTop = cornerLeftTop;

        if (!withMask)
        {
            DisplayMask(cornerLeftTop, false);
        }

        GameObject cornerRightTop = GenerateInst(GameData.GetBattlePrefabPath("wall"), "battleLayer0", MaskGrid.Det2Pos(-1,GameMacro.gridCols ,0) + new Vector3(5,5,0));
        sprite = SetBg(cornerRightTop, "corner_01");
        SetMask(cornerRightTop, sprite);
        // The rotation comes after SetMask and turns the whole piece, so the mask still matches
        // the rotated sprite.
        cornerRightTop.transform.Rotate(new Vector3(0f, 0f, -90f));
        rightTop = cornerRightTop;

        if (!withMask)
        {
            DisplayMask(cornerRightTop, false);
        }

        GameObject cornerLeftBottom = GenerateInst(GameData.GetBattlePrefabPath("wall"), "battleLayer0", MaskGrid.Det2Pos(GameMacro.gridRows, -1, 0) + new Vector3(-5,-5,0));
        sprite = SetBg(cornerLeftBottom, "corner_01");
        SetMask(cornerLeftBottom, sprite);
        cornerLeftBottom.transform.Rotate(new Vector3(0f, 0f, 90f));
        leftBottom = cornerLeftBottom;

        if (!withMask)
        {
            DisplayMask(cornerLeftBottom, false);
        }

        GameObject cornerRightBottom = GenerateInst(GameData.GetBattlePrefabPath("wall"), "battleLayer0", MaskGrid.Det2Pos(GameMacro.gridRows, GameMacro.gridCols, 0) + new Vector3(5,-5,0));
        sprite = SetBg(cornerRightBottom, "corner_01");
        SetMask(cornerRightBottom, sprite);
        cornerRightBottom.transform.Rotate(new Vector3(0f, 0f, 180f));
        rightBottom = cornerRightBottom;

        if (!withMask)
        {
            DisplayMask(cornerRightBottom, false);
        }
        
        // The last corner sprite's atlas is passed on so the loose pieces draw from the same
        // atlas. This call must stay after all four corner fields are set.
        GenerateSpaceWall(sprite.atlas);
    }

    /// <summary>
    /// Hides the masks of the frame pieces touching the cell at matrixPos, where x is the row and y
    /// the column. An edge cell uncovers one side wall. A corner cell uncovers two side walls and
    /// the corner; for example, (0, 0) uncovers leftList[0], topList[0] and leftTop. An inner cell
    /// matches no test and changes nothing.
    /// </summary>
    public static void DisplayWall(Vector2 matrixPos)
    {
        // These are exact float comparisons, so matrixPos must hold whole numbers for any branch
        // to match.
        if (matrixPos.y == 0 && matrixPos.x <= GameMacro.gridRows-1)
        {
            GameObject obj = leftList[(int)(matrixPos.x)];
            DisplayMask(obj, false);
        }

        if (matrixPos.y == GameMacro.gridCols - 1 && matrixPos.x <= GameMacro.gridRows - 1)
        {
            GameObject obj = rightList[(int)(matrixPos.x)];
            DisplayMask(obj, false);
        }

        if(matrixPos.x == 0 && matrixPos.y <= GameMacro.gridCols-1)
        {
            GameObject obj = topList[(int)(matrixPos.y)];
            DisplayMask(obj, false);
        }

        if(matrixPos.x == GameMacro.gridRows-1 && matrixPos.y <= GameMacro.gridCols-1)
        {
            GameObject obj = bottomList[(int)(matrixPos.y)];
            DisplayMask(obj, false);
        }

        if(matrixPos.y == 0 && matrixPos.x == 0)
        {
            DisplayMask(leftTop, false);
        }

        if(matrixPos.y == GameMacro.gridCols-1 && matrixPos.x == 0)
        {
            DisplayMask(rightTop, false);
        }

        if (matrixPos.y == 0 && matrixPos.x == GameMacro.gridRows - 1)
        {
            DisplayMask(leftBottom, false);
        }

        if(matrixPos.y == GameMacro.gridCols-1 && matrixPos.x == GameMacro.gridRows-1)
        {
            DisplayMask(rightBottom, false);
        }
    }

    /// <summary>
    /// Scatters six loose pieces around the outside of the frame. Each picks a random side from
    /// indexList: 0 is top, 1 left, 2 bottom and 3 right, as the switch places them. A side leaves
    /// the pick list after its second piece, so no side gets more than two, and six picks over four
    /// sides never run out of choices. This method needs Generate's corners and does nothing if the
    /// layer is missing.
    /// </summary>
    public static void GenerateSpaceWall(UIAtlas atlas)
    {
        int spaceWallNum = 6;
        GameObject battleLayer = GameData.GetLayerByName("battleLayer0");
        if (battleLayer)
        {
            int[] arrRecord = new int[4];
            List<int> indexList = new List<int>() {0, 1, 2, 3};
            List<GameObject> spaceWallList = new List<GameObject>();
            // Defines a box reaching 40 units beyond each corner on both axes. Pieces are placed a
            // further 20 to 59 units out from its edges, since the integer range excludes 60.
            Vector3 leftTopPosition = new Vector3(leftTop.transform.localPosition.x - 40, leftTop.transform.localPosition.y + 40, 0);
            Vector3 leftBottomPosition =  new Vector3(leftBottom.transform.localPosition.x - 40, leftBottom.transform.localPosition.y - 40, 0);;
            Vector3 rightTopPosition =  new Vector3(rightTop.transform.localPosition.x + 40, rightTop.transform.localPosition.y + 40, 0);;
            Vector3 rightBottomPosition =  new Vector3(rightBottom.transform.localPosition.x + 40, rightBottom.transform.localPosition.y - 40, 0);;
            for (int i = 0; i < spaceWallNum; i++)
            {
                // Example: if side 0 is drawn twice, arrRecord[0] reaches 2 and 0 leaves
                // indexList, so later draws choose among 1, 2 and 3.
                int rand = indexList[UnityEngine.Random.Range(0, indexList.Count)];
                arrRecord[rand] += 1;
                if (arrRecord[rand] >= 2)
                {
                    indexList.Remove(rand);
                }

                // The integer range gives 1 to 4, picking one of four space_wall sprites.
                int spriteRand = UnityEngine.Random.Range(1, 5);
                string spriteName = "space_wall_" + spriteRand;

                GameObject go = new GameObject("space_wall_" + i);
                var sprite = go.AddComponent<UISprite>();

                sprite.atlas = atlas;
                sprite.spriteName = spriteName;
                sprite.MakePixelPerfect(false);
                go.transform.parent = battleLayer.transform;
                go.transform.localScale = Vector3.one;

                switch (rand)
                {
                    case 0:
                        // Picks a random x along the box's top edge. If this piece lies within 60
                        // units of an earlier piece, only the first such piece is handled. x is
                        // shifted by a random amount up to half the box width, leftward if that
                        // earlier piece has positive x and rightward otherwise, and then that
                        // piece's x is subtracted. The new spot is not tested again, and the other
                        // cases apply the same rule along their own axis.
                        go.transform.localPosition = new Vector3(UnityEngine.Random.Range(leftTopPosition.x, rightTopPosition.x), leftTopPosition.y + UnityEngine.Random.Range(20, 60), 0);
                        for (int j = 0; j < spaceWallList.Count; j++)
                        {
                            if ((go.transform.localPosition - spaceWallList[j].transform.localPosition).magnitude <= 60)
                            {
                                Vector3 pos = new Vector3(UnityEngine.Random.Range(0, (rightTopPosition.x - leftTopPosition.x) / 2f), 0, 0);
                                go.transform.localPosition += (spaceWallList[j].transform.localPosition.x > 0 ? -pos : pos);
                                go.transform.localPosition -= new Vector3(spaceWallList[j].transform.localPosition.x, 0, 0);
                                break;
                            }
                        }
                        break;
                    case 1:
                        go.transform.localPosition = new Vector3(leftTopPosition.x - UnityEngine.Random.Range(20, 60), UnityEngine.Random.Range(leftBottomPosition.y, leftTopPosition.y), 0);
                        for (int j = 0; j < spaceWallList.Count; j++)
                        {
                            if ((go.transform.localPosition - spaceWallList[j].transform.localPosition).magnitude <= 60)
                            {
                                Vector3 pos = new Vector3(0, UnityEngine.Random.Range(0, (leftTopPosition.y - leftBottomPosition.y) / 2f), 0);
                                go.transform.localPosition += spaceWallList[j].transform.localPosition.y > 0 ? -pos : pos;
                                go.transform.localPosition -= new Vector3(0, spaceWallList[j].transform.localPosition.y, 0);
                                break;
                            }
                        }
                        break;
                    case 2:
                        go.transform.localPosition = new Vector3(UnityEngine.Random.Range(leftBottomPosition.x, rightBottomPosition.x), leftBottomPosition.y - UnityEngine.Random.Range(20, 60), 0);
                        for (int j = 0; j < spaceWallList.Count; j++)
                        {
                            if ((go.transform.localPosition - spaceWallList[j].transform.localPosition).magnitude <= 60)
                            {
                                Vector3 pos = new Vector3(UnityEngine.Random.Range(0, (rightBottomPosition.x - leftBottomPosition.x) / 2f), 0, 0);
                                go.transform.localPosition += spaceWallList[j].transform.localPosition.x > 0 ? -pos : pos;
                                go.transform.localPosition -= new Vector3(spaceWallList[j].transform.localPosition.x, 0, 0);
                                break;
                            }
                        }
                        break;
                    case 3:
                        go.transform.localPosition = new Vector3(rightTopPosition.x + UnityEngine.Random.Range(20, 60), UnityEngine.Random.Range(rightBottomPosition.y, rightTopPosition.y), 0);
                        for (int j = 0; j < spaceWallList.Count; j++)
                        {
                            if ((go.transform.localPosition - spaceWallList[j].transform.localPosition).magnitude <= 60)
                            {
                                Vector3 pos = new Vector3(0, UnityEngine.Random.Range(0, (rightTopPosition.y - rightBottomPosition.y) / 2f), 0);
                                go.transform.localPosition += spaceWallList[j].transform.localPosition.y > 0 ? -pos : pos;
                                go.transform.localPosition -= new Vector3(0, spaceWallList[j].transform.localPosition.y, 0);
                                break;
                            }
                        }
                        break;
                }

                // The piece is added only after placement, so later pieces test their spacing
                // against it.
                spaceWallList.Add(go);
            }
        }
    }
}
