/*
 * Broken-floor terrain whose Start depends on the game mode. In eDownthrow it moves onto the
 * matching tile and hides that tile after 0.6 s; otherwise it picks one of two random animation
 * prefixes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FloorBroken : TerrainItem 
{
    public UISpriteAnimation spriteAni;
    public SpriteAnimationAutoDestroy autoDestroy;

    private GameObject mGridObj;

    protected override void Start()
    {
        if(GameData.gameMode == GameMode.eDownthrow)
        {
            // Uses the same "grid_" + x + y naming as TileGrid.GetGridObjName.
            mGridObj = GameObject.Find("grid_" + (int)this.MatrixPos.x + "" + (int)this.MatrixPos.y);
            if (mGridObj != null)
            {
                this.transform.parent = mGridObj.transform.parent;
                this.transform.localPosition = mGridObj.transform.localPosition;
                this.transform.localScale = Vector3.one;
                TileGrid grid = mGridObj.GetComponent<TileGrid>();
                // Matching the tile's depth draws the crack at the tile's layer.
                sprite.depth = grid.gridSprite.depth;
            }

            autoDestroy.enabled = true;
            StartCoroutine(DelayMethod());
        }
        else
        {
            autoDestroy.enabled = false;
            // Random.Range with integers excludes the upper bound, so the prefix is floor_broken_1
            // or floor_broken_2.
            spriteAni.namePrefix = "floor_broken_" + Random.Range(1, 3);
        }

        // TerrainItem.Start opens the mask cell at MatrixPos.
        base.Start();                
        Singleton2Mono<AudioManager>.GetInstance().PlayFloorBrokenSound();
    }

    private IEnumerator DelayMethod()
    {
        yield return new WaitForSeconds(0.6f);
        if (mGridObj != null)
        {
            mGridObj.SetActive(false);            
        }
    }

    public override void OnRightClick()
    {        
        CommonTooltip.Instance.ShowHintTip(true, Localization.Get("bt_floor_broken"), Localization.Get("bt_floor_broken_detail"), Localization.Get("cm_confirm"), null, null);
    }
}
