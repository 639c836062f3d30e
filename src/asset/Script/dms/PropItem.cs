/*
 * A prop lying on the grid. Start loads its shared PropAttribute from GameData.propMap by propType
 * and resets its uses. A left click moves it into the prop bar or, if there is no room, swaps it
 * for a prop chosen through PropUIManager. A right click shows its tooltip. Update drives a timer
 * on the sprite's material for a periodic flowing effect.
 */
using UnityEngine;

public class PropItem : GridBase
{
    public int num;
    public PropType propType;
    public UISprite sprite;

    /// <summary>
    /// Seconds of rest before each flow and seconds the flow lasts.
    /// </summary>
    public float flowDelayTime = 2.0f;
    public float flowTime = 0.5f;

    private float mFlowTimeDelayCount = 0.0f;
    private float mFlowTimeCount = 0.0f;

    //当前道具属性
    protected PropAttribute propAttr;
    
    void Update()
    {
        // The delay timer runs every frame; once it reaches flowDelayTime, the flow timer runs
        // until it exceeds flowTime, and then both restart. With the defaults, _TimeCount stays at
        // 0 for 2 seconds, then rises from 0 to about 0.5 over half a second.
        mFlowTimeDelayCount += Time.deltaTime;
        if(mFlowTimeDelayCount >= flowDelayTime)
        {
            mFlowTimeCount += Time.deltaTime;
            if(mFlowTimeCount > flowTime)
            {
                mFlowTimeCount = 0.0f;
                mFlowTimeDelayCount = 0.0f;
            }
        }

        if(sprite.drawCall)
        {
            // The value goes on the draw call's shared material, so it reaches whatever else
            // renders through that material.
            sprite.drawCall.Render.sharedMaterial.SetFloat("_TimeCount", mFlowTimeCount);
        }
    }

    public static PropAttribute GetPropAttrByType(PropType type)
    {
        // Returns null for a type that has no entry in the map.
        if (GameData.propMap.ContainsKey(type)) {
            return GameData.propMap[type];
        }
        return null;
    }

    public override void OnLeftClick()
    {
        Hero curHero = Hero.GetCurHero();
        if (curHero) 
        {
            //在道具栏中找插槽
            if (PropUIManager.AddProp(propAttr, propAttr.leftCount))
            {
                Singleton2Mono<AudioManager>.GetInstance().PlayPropGetSound();
                
                //销毁也会触发射线 需要把挖到的格子让射线默认穿透
                this.gameObject.SetActive(false);
                GameData.usableGridList.Add(this.matrixPos);
            }
            else { 
                //替换选择道具的逻辑
                propAttr = PropUIManager.ReplaceProp(propAttr); 
                this.sprite.spriteName = propAttr.spriteName;
            }
        }
    }

    public override void OnRightClick()
    {
        //右键显示tips
        //大于0 则显示
        CommonTooltip.Instance.ShowPropTip(true, propAttr, false, 0, propAttr.destroyCounter);
    }

    protected override void Start()
    {
        base.Start();
        propAttr = GetPropAttrByType(propType);
        // propAttr is the entry stored in GameData.propMap, so resetting leftCount here changes
        // that shared entry.
        propAttr.leftCount = propAttr.destroyCounter;
        UpdateGrids(false, false, false);
    }

    public static string GetPropObjName(int row, int col) 
    {
        // Row and column are joined with no separator; for example, row 3 and column 5 give
        // "prop_35".
        return "prop_" + row + col;
    }
}
