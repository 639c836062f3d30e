/*
 * Drives a collectible conquer pickup on the battle grid. Start loads the pickup's attribute from
 * GameData.conquerBaseMap by type, so type must be set before Start runs. Update animates a flow
 * effect through a material float. A left click unlocks the conquer, rebuilds the global map,
 * saves cloud data and gives the grid cell back.
 */
using UnityEngine;

public class ConquerItem : GridBase
{
    public int num;
    public ConquerType type;
    public UISprite sprite;
    public float flowDelayTime = 2;
    public float flowTime = 0.5f; //流动时间
    private float mFlowTimeDelayCount;
    private float mFlowTimeCount;
    protected ConquerAttribute conquerAttr;

    /// <summary>
    /// With the default values, _TimeCount stays at 0 for 2 seconds, then rises for about 0.5
    /// seconds, and then both counters reset to begin the next cycle.
    /// </summary>
    void Update()
    {
        mFlowTimeDelayCount += Time.deltaTime;
        if(mFlowTimeDelayCount >= flowDelayTime){
            mFlowTimeCount += Time.deltaTime;
            if (mFlowTimeCount > flowTime) {
                mFlowTimeCount = 0.0f;
                mFlowTimeDelayCount = 0.0f;
            }
        }
        if (sprite.drawCall) {
            sprite.drawCall.Render.sharedMaterial.SetFloat ("_TimeCount", mFlowTimeCount);
        }
    }

    public override void OnLeftClick()
    {
        //设置解锁属性
        conquerAttr.Change2Unlock(true);

        //解锁临时全局属性
        GameData.conquerBaseMap = ConquerAttribute.GetConquerMap();

        //永久保存成就全局属性;
        Singleton2Mono<SteamWork>.GetInstance().SmallSaveCloudData();

        // Hiding the pickup and putting matrixPos back in the usable grid list lets later spawns
        // use the cell.
        this.gameObject.SetActive(false);       
        GameData.usableGridList.Add(this.matrixPos);
        CommonTooltip.Instance.ShowToast(Localization.Get("at_get_conquer"), 3.0f);
    }

    public override void OnRightClick()
    {
        Debug.Log("conquer => " + conquerAttr.name);
    }

    protected override void Start()
    {
        base.Start();
        conquerAttr = GameData.conquerBaseMap[this.type];
        this.UpdateGrids(false, false, false);
    }

    /// <summary>
    /// Row and column are joined with no separator: row 3, col 4 gives "conquer_34".
    /// </summary>
    public static string GetConquerObjName(int row, int col){
        return "conquer_" + row.ToString() + col.ToString();
    }
}
