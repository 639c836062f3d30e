/*
 * Plant tile: left click records one saved plant on its task, if one is linked, and then destroys
 * the tile.
 */
using UnityEngine;

public class Plant : GridBase
{
    public RandomTaskPlant plantTask;

    public override void OnLeftClick()
    {
        if (plantTask != null)
        {
            plantTask.SaveOnePlant();
        }
        NGUITools.Destroy(base.gameObject);
    }

    public override void OnRightClick()
    {
    }
}
