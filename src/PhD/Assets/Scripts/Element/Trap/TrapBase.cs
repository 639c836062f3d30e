/*
 * Shared behaviour for traps. Start looks up the trap's attributes and reveals or claims its cell.
 * Unless the hero is immune this time, it also records the trap as the possible cause of death and
 * adds to the trap statistics. Subclasses call base.Start first and then apply their own effect,
 * so the recording and the statistics happen before any damage.
 */
using UnityEngine;

public class TrapBase : GridBase
{
    public TrapType type;   
     
    protected TrapAttribute trapAttr;

    public UISprite trapSprite;

    /// <summary>
    /// When false, Start reveals the cell with UpdateGridsEx instead of the full UpdateGrids.
    /// </summary>
    protected bool isUpdateGrid = true;

    private bool mTrapEffective = true;    

    public bool TrapEffective
    {
        get { return mTrapEffective; }
        set { mTrapEffective = value; }
    }

    public static string GetTrapObjName(int row, int col)
    {
        return "trap_" + row + col;
    }

    protected override void Start()
    {
        base.Start();        

        // For eNullType, trapAttr is not looked up.
        if (type != TrapType.eNullType)
        {
            trapAttr = GameData.trapBaseMap[type];
        }

        if (TrapEffective)
        {
            if (isUpdateGrid)
            {
                UpdateGrids();
            }
            else
            {
                UpdateGridsEx();
            }
        }
        
        // An immune result skips both the cause-of-death record and the statistics; a false
        // TrapEffective skips neither.
        if (IsImmune())
        {
            return;
        }

        HeroDieType dieType = HeroDieType.eTrap;

        switch (trapAttr.type)
        {
            case TrapType.eBombTrap:
                dieType = HeroDieType.eTrapBomb;
                break;
            case TrapType.eSpikeTrap:
                dieType = HeroDieType.eTrapSpike;
                break;
            case TrapType.eVenomTrap:
                dieType = HeroDieType.eTrapVenom;
                break;
        }
        
        GameData.SetHeroDieByTrap(trapSprite.atlas, trapSprite.spriteName, trapAttr.id, dieType);


        // 统计
        if (Hero.GetCurHero().state != ActorState.eDied)
        {
            DataStatistics.data.trapCounts++;
            // Example: on level 5 the score drops by 10.
            DataStatistics.data.trapScores += -2 * GameData.GetCurrentLevel();
        }
    }

    public void UpdateGridsEx(bool isMonster = false, bool isAlive = false, bool isIgnore = false)
    {
        MaskControl.instance.OpenGrid((int)matrixPos.x, (int)matrixPos.y);
    }

    public override void OnLeftClick()
    {

    }

    public override void OnRightClick()
    {
        CommonTooltip.Instance.ShowBattleItem(true, trapAttr.name, trapAttr.detail, trapSprite.atlas, trapSprite.spriteName);
    }

    protected bool IsImmune()
    {
        // isBanCarryover forces a rate of 0.
        float extraTrapRate = GameData.isBanCarryover ? 0 : GameData.extraTrapImmuneRate;
        if (CommonUtils.CheckRate(extraTrapRate))
        {
            return true;
        }        
        return false;
    }
}
