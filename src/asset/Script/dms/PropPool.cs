/*
 * Decides which props drop and places them on the grid. GetElement rolls against propDropRate and
 * then makes a weighted pick among props that can drop and sit in the drop pool, weighted by
 * dropBase over a roll of 0 to dropPoolBase. curTypeList remembers the types already returned, so
 * a type is not given twice, and propNum counts drops against the scene's propMax in CheckProp.
 * Reset clears both. FuranceProp is the furnace's uniform pick, and the Drop methods build the
 * prop instance on a chosen cell.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class PropPool
{
    public static int propNum = 0;

    /// <summary>
    /// Inclusive upper bound of the weighted roll in GetElement.
    /// </summary>
    public static int dropPoolBase = 0;

    protected static List<PropType> curTypeList = new List<PropType>();

    public static void Reset()
    {
        propNum = 0;
        curTypeList.Clear();
    }

    /// <summary>
    /// Props that can drop but are not yet in the drop pool.
    /// </summary>
    public static List<PropAttribute> GetLockProps()
    {
        List<PropAttribute> props = new List<PropAttribute>();
        foreach (PropAttribute p in GameData.propMap.Values)
        {
            if (p.canDrop && !p.isInDropPool)
            {
                props.Add(p);
            }
        }
        return props;
    }

    /// <summary>
    /// A uniform pick among all droppable props, whether in the pool or not and whether already
    /// dropped or not; returns null when there are none.
    /// </summary>
    public static PropAttribute GetOneDropProp()
    {
        List<PropAttribute> props = new List<PropAttribute>();
        foreach (PropAttribute p in GameData.propMap.Values)
        {
            if (p.canDrop)
            {
                props.Add(p);
            }
        }

        if (props.Count <= 0)
        {
            return null;
        }

        int rand = UnityEngine.Random.Range(0, props.Count);
        return props[rand];
    }

    public static PropType GetElement(bool isForce = false)
    {
        float dice = UnityEngine.Random.Range(0f, 1f);
        // Passes when propDropRate is non-zero and dice is at most that rate, or whenever isForce
        // is true.
        if (GameMacro.propDropRate != 0f && 
            (dice >= 0 && dice <= GameMacro.propDropRate) || isForce)
        {
            // Random.Range on ints excludes the upper bound, so the +1 makes dropPoolBase
            // reachable.
            int roll = UnityEngine.Random.Range(0, dropPoolBase + 1);
            int minRange = 0;
            int maxRange = 0;

            foreach (PropAttribute p in GameData.propMap.Values)
            {
                if (p.canDrop && p.isInDropPool)
                {
                    // Each pool prop claims the range (minRange, maxRange], in map order. Example:
                    // weights 10 and 20 make a roll of 1 to 10 pick the first and 11 to 30 the
                    // second; a roll of 0 picks nothing.
                    maxRange += p.dropBase;
                    if (roll > minRange && roll <= maxRange)
                    {
                        if (curTypeList.IndexOf(p.type) == -1)
                        {
                            curTypeList.Add(p.type);
                            return p.type;
                        }
                        else
                        {
                            // When the hit type was already dropped, every later range starts at
                            // or above the roll, so nothing matches and eUnknow is returned.
                            minRange = maxRange;
                        }
                    }
                    else
                    {
                        minRange = maxRange;
                    }
                }
            }
        }
        return PropType.eUnknow;
    }

    //炼金炉里面的道具base相同
    public static PropType FuranceProp(float dropRate)
    {
        float dice = UnityEngine.Random.Range(0f, 1f);
        // Fails when dice exceeds dropRate or the rate is not positive; for example, with dropRate
        // 0.3 a dice of 0.25 succeeds and 0.4 fails. Both outcomes are counted in the statistics.
        if (dropRate <= 0f || dice > dropRate)
        {
            DataStatistics.data.mixFailCounts++;
            return PropType.eUnknow;
        }
        ++DataStatistics.data.mixSucccessCounts;
        List<PropAttribute> props = new List<PropAttribute>();
        foreach (PropAttribute p in GameData.propMap.Values)
        {
            if ( p.canDrop && p.isInDropPool )
            {
                props.Add(p);
            }
        }
        // Unlike GetElement, this pick is uniform and ignores dropBase and curTypeList.
        int roll = UnityEngine.Random.Range(0, props.Count);
        return props[roll].type;
    }

    public static bool CheckProp(MaskGrid grid, bool isForce = false)
    {
        bool hadProp = false;
        Hero curHero = Hero.GetCurHero();
        // Nothing drops once propNum has reached the scene's propMax or there is no hero.
        if (curHero == null || GameData.sceneAttr.propMax <= propNum) return hadProp;

        PropType itemPropType = GetElement(isForce);
        if (itemPropType == PropType.eUnknow) 
        {
            DebugInfo.SetLuckyInfo("No prop drop");
        }
        else
        {
            DropProp(itemPropType, "prop", false);
            propNum++;
            DebugInfo.SetLuckyInfo("Prop Event: " + itemPropType);
            hadProp = true;
        }        
        // True only when a type was rolled and DropProp was called.
        return hadProp;
    }

    protected static void DropProp(PropType type, string instName = null, bool isForce = false)
    {
        PropAttribute prop = GameData.propMap[type];
        if (prop == null)
        {
            return;
        }
    	++ DataStatistics.data.propAppearCounts;
        string spriteName = prop.spriteNameShade;
        // The cell is chosen at random from the free cells that allow single occupancy.
        List<Vector2> gridList = GridBase.GetUsableGridListForType(GridOccupancyType.eOccupancyAlone);
        int index = UnityEngine.Random.Range(0, gridList.Count);
        Vector2 pos = gridList[index];
        MaskGrid maskGrid = GridWork.FindMaskGrid(pos);
        if (maskGrid != null) 
        {
            GameObject prefab = Resources.Load(GameData.GetBattlePrefabPath("prop_item"), typeof(GameObject)) as GameObject;
            if (prefab != null)
            {
                PropItem propItemInfo = prefab.GetComponent<PropItem>();
                // matrixPos is written to the loaded prefab's component before cloning, not to the
                // clone.
                propItemInfo.matrixPos = pos;
                GameObject instance = GameObject.Instantiate(prefab) as GameObject;
                if (instance != null)
                {
                    instance.name = instName + "_" + pos.x + pos.y;
                    //propItem
                    PropItem propItem = instance.GetComponent<PropItem>();
                    {
                        UISprite uiSprite = propItem.sprite;
                        if (uiSprite != null)
                        {
                            uiSprite.spriteName = spriteName;
                        }
                    }
                    if (propItem != null)
                    {
                        propItem.propType = type;
                    }
                    instance.transform.parent = GameData.GetLayerByName("battleLayer2").transform;

                    instance.transform.localPosition = new Vector3(maskGrid.transform.localPosition.x, 
                        maskGrid.transform.localPosition.y, 0.0f);
                    instance.transform.localScale = Vector3.one;
                    // The instance starts hidden; it is attached to the mask grid as its
                    // bindObject with type eProp, and the cell is marked occupied.
                    instance.SetActive(false);

                    maskGrid.bindObject = instance;
                    maskGrid.bindType = MaskGridBindType.eProp;
                    GridBase.SetOccupancyByType(pos, GridOccupancyType.eOccupancyAlone);
                }
            }
        }
    }

    /// <summary>
    /// Same build as DropProp, but on a given cell; the instance stays active and is not attached
    /// to the mask grid.
    /// </summary>
    protected static void DropPropEx(MaskGrid grid, PropType type, string instName = null, bool isForce = false)
    {
        PropAttribute prop = GameData.propMap[type];
        if (prop == null)
        {
            return;
        }
        ++DataStatistics.data.propAppearCounts;
        string spriteName = prop.spriteNameShade;
        GameObject prefab = Resources.Load(GameData.GetBattlePrefabPath("prop_item"),
            typeof(GameObject)) as GameObject;
        if (prefab != null)
        {
            PropItem propItemInfo = prefab.GetComponent<PropItem>();
            propItemInfo.matrixPos = grid.MatrixPos;
            GameObject instance = GameObject.Instantiate(prefab) as GameObject;
            if (instance != null)
            {
                instance.name = instName + "_" + grid.MatrixPos.x + grid.MatrixPos.y;
                //propItem
                PropItem propItem = instance.GetComponent<PropItem>();
                {
                    UISprite uiSprite = propItem.sprite;
                    if (uiSprite != null)
                    {
                        uiSprite.spriteName = spriteName;
                    }
                }
                if (propItem != null)
                {
                    propItem.propType = type;
                }
                instance.transform.parent = GameData.GetLayerByName("battleLayer2").transform;

                instance.transform.localPosition = grid.transform.localPosition;
                instance.transform.localScale = Vector3.one;

                GridBase.SetOccupancyByType(grid.MatrixPos, GridOccupancyType.eOccupancyAlone);
            }
        }
    }
    
    public static void DropTestProp(int index) 
    {
        Hero curHero = Hero.GetCurHero();
        if (curHero == null) return;

        // Maps the index into 1 to 59: 61 becomes 1, and 0 or a negative index, which stays
        // negative after %, becomes 1.
        index %= 60;
        if (index < 1) 
        {
            index = 1;
        } 
        PropType itemPropType = (PropType)index;
        if (itemPropType == PropType.eUnknow)
        {
            DebugInfo.SetLuckyInfo("No prop drop");
        }
        else
        {
            DropPropTest(itemPropType, "prop", false);
            // propNum rises even when DropPropTest returns early for an unknown type.
            propNum++;
            DebugInfo.SetLuckyInfo("Prop Event: " + itemPropType);
        }        
    }
    
    protected static void DropPropTest(PropType type, string instName = null, bool isForce = false)
    {
        if (!GameData.propMap.ContainsKey(type))
        {
            return;
        }
        PropAttribute prop = GameData.propMap[type];
        if (prop == null)
        {
            return;
        }
        ++DataStatistics.data.propAppearCounts;
        string spriteName = prop.spriteNameShade;
        // Test props always go to cell (2, 4), are placed by FitPosition rather than from a mask
        // grid, and do not mark occupancy.
        Vector2 pos = new Vector2(2f, 4f);
        GameObject prefab = Resources.Load(GameData.GetBattlePrefabPath("prop_item"), typeof(GameObject)) as GameObject;
        if (prefab != null)
        {
            PropItem propItemInfo = prefab.GetComponent<PropItem>();
            propItemInfo.matrixPos = pos;
            GameObject instance = GameObject.Instantiate(prefab) as GameObject;
            if (instance != null)
            {
                instance.name = instName + "_" + pos.x + pos.y;
                //propItem
                PropItem propItem = instance.GetComponent<PropItem>();
                {
                    UISprite uiSprite = propItem.sprite;
                    if (uiSprite != null)
                    {
                        uiSprite.spriteName = spriteName;
                    }
                }
                if (propItem != null)
                {
                    propItem.propType = type;
                }
                instance.transform.parent = GameData.GetLayerByName("battleLayer2").transform;
                instance.transform.localScale = Vector3.one;
                
                propItem.FitPosition();
            }
        }
    }
}
