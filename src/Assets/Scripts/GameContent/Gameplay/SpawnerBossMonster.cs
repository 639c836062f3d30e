/*
 * Boss Monster that occupies a 2x2 block of cells and summons sub-monsters. Start places it and
 * removes its cells and their neighbors from GameData.usableGridList so spawns avoid them. It then
 * attaches an ExitGuardAffix, gathers sub-monster templates and starts two coroutines: one spawns
 * five minions, one strips all-immune after each completed round. AutoWork counts rounds to summon
 * minions below a cap and, as hp falls, raises attack and swallows other monsters. On death,
 * Update kills the other visible monsters.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SpawnerBossMonster : Monster 
{
    protected int roundCount;
    protected int swallowCount;
	protected int callStep = 2;
    protected int maxMonsterCount = 10;
    protected MonsterType[] subMonsterTypeList = new MonsterType[] { MonsterType.eSubMonster5 };    
    protected List<MonsterAttrClone> subMonsterList = new List<MonsterAttrClone>();

    protected List<Vector2> usedGridsList = new List<Vector2>();
    /// <summary>
    /// Keeps the ClearState coroutine looping; Update sets it false once the boss has died.
    /// </summary>
    protected bool isClearState = true;

    /// <summary>
    /// Every offset in GameMacro.neighbors is removed around pos. List.Remove ignores cells already
    /// gone, so the overlapping neighborhoods of the four boss cells cause no trouble.
    /// </summary>
    protected void RemoveAroundGrids(Vector2 pos)
    {
        for (int i = 0; i < GameMacro.neighbors.GetLength(0); ++i)
        {
            int x = (int)(pos.x + GameMacro.neighbors[i, 0]);
            int y = (int)(pos.y + GameMacro.neighbors[i, 1]);
            GameData.usableGridList.Remove(new Vector2(x, y));
        }
    }

    /// <summary>
    /// The position is offset by half a grid. The occupied cells are MatrixPos and the cells one
    /// lower in x, y or both, so (5,5) uses (5,5), (4,5), (4,4) and (5,4).
    /// </summary>
    protected void FitBossPosition()
    {      
        //local position
        transform.localPosition = GridBase.GetPositionInGameScene((int)matrixPos.x, (int)matrixPos.y) - 
            new Vector3(GameMacro.gridHeight / 2, -GameMacro.gridWidth / 2, 0);
        float posx = MatrixPos.x - 1;
        float posy = MatrixPos.y - 1;
        usedGridsList.Add(MatrixPos);
        usedGridsList.Add(new Vector2(posx, MatrixPos.y));
        usedGridsList.Add(new Vector2(posx, posy));
        usedGridsList.Add(new Vector2(MatrixPos.x, posy));
        for (int i = 0; i < usedGridsList.Count; ++i)
        {
            GameData.usableGridList.Remove(usedGridsList[i]);
            RemoveAroundGrids(usedGridsList[i]);
        }
    }

    override protected void Start()
    {
        base.Start();    
        FitBossPosition();
        AffixSkillBase affix = new ExitGuardAffix();
        affix.SetOwner(this);//Affixs        
        for (int i = 0; i < subMonsterTypeList.Length; ++i)
        {
            var list = MonsterDatabase.GetSubMonsterByType(subMonsterTypeList[i]);
            for (int c = 0; c < list.Count; ++c)
            {
                MonsterAttrClone mAttr = list[c];
                if (mAttr != null)
                {
                    // Each non-null template is corrected and set one level below the boss.
                    // MakeMonster clones one of these for every spawn.
                    mAttr.CorrectMonsterAttr();
                    mAttr.level = level - 1;
                    subMonsterList.Add(mAttr);
                }
            }
        }        
        StartCoroutine("InitSubMonsters");
        StartCoroutine(ClearState());
        Reappear();
    }

    /// <summary>
    /// Five spawn attempts 0.05 s apart. Each MakeMonster call does nothing once too few usable
    /// cells remain.
    /// </summary>
    private IEnumerator InitSubMonsters()
    {
        for (int i = 0; i < 5; i++)
        {
            yield return new WaitForSeconds(0.05f);
            MakeMonster();
        }
        yield return 0;
    }

    protected override void Update()
	{
		base.Update();
        // Every frame after death, this stops ClearState's loop and sets each other non-null
        // visible monster to the died state.
        if (state == ActorState.eDied)
        {
            isClearState = false;
            foreach (Monster mons in GameData.visiableMonsterList)
            {
                if (mons != null && mons != this)
                {
                    mons.ChangeState(ActorState.eDied);
                }
            }
        }
    }

    public override bool BeAttacked(Actor enemy)
    {
        // Half of the hits add all-immune before the base handling runs, so the buff is already
        // present for it. ClearState removes the buff after the round.
        if (CommonUtils.CheckRate(0.5f))
        {
            AddBuffState(ActorBuffState.eAllImmune);
        }                        
        return base.BeAttacked(enemy);
    }

    /// <summary>
    /// Waits until both Hero.isRoundCompleted and MonsterBase.isRoundCompleted are true, then
    /// removes all-immune and yields one frame. It repeats for as long as both stay true and ends
    /// only after isClearState goes false.
    /// </summary>
    public IEnumerator ClearState()
    {
        while (isClearState)
        {
            while (!Hero.isRoundCompleted || !MonsterBase.isRoundCompleted)
            {
                yield return 0;
            }
            RemoveBuffState(ActorBuffState.eAllImmune);
            yield return 0;            
        }
        yield return 0;
    }

public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }
        // Below the cap, with callStep 2, roundCount goes 0 to 1, then 1 to 2, and the third call
        // summons and resets. A summon therefore happens every third call, and the counter freezes
        // at the cap.
        if (GameData.visiableMonsterList.Count < maxMonsterCount)
        {
            if (roundCount != 0 && roundCount % callStep == 0)
            {
                MakeMonster();
                roundCount = 0;
            }
            else
            {
                ++roundCount;
            }
        }
        // Because of the else-if chain, at most one step runs per call, and swallowCount limits
        // them to three. At 5% hp with count 0, successive calls take the first, second and third
        // branches in turn.
        if (HpRate < 0.7f && swallowCount < 1)
        {
            EnhanceAtk(0.15f);
            SwallowSkill(0.05f);
            ++swallowCount;
        }
        else if (HpRate < 0.4 && swallowCount < 2)
        {
            EnhanceAtk(0.15f);
            SwallowSkill(0.05f);
            ++swallowCount;
        }
        else if (HpRate < 0.1 && swallowCount < 3)
        {
            EnhanceAtk(0.15f);
            SwallowSkill(0.05f);
            ++swallowCount;
        }
        return true;
    }

    protected void MakeMonster()
    {                    
        // Random.Range with int bounds excludes the maximum, so any template index can be picked.
        int index = Random.Range(0, subMonsterList.Count);
        MonsterAttrClone monsterAttr = (subMonsterList[index]).DeepClone() as MonsterAttrClone;
        monsterAttr.monsterLvlType = MonsterLevelType.eSubMonster;
        // Requires more than one usable cell, so the last free cell is never taken. The chosen
        // cell is removed so later spawns skip it.
        if (monsterAttr != null && GameData.usableGridList.Count > 1)
        {
            index = Random.Range(0, GameData.usableGridList.Count);
            Vector2 pos = GameData.usableGridList[index];
            GameData.usableGridList.RemoveAt(index);
            monsterAttr.level = level - 1;
            Monster monster = MonsterFactory.GenerateMonsterInst(monsterAttr, MaskGrid.Det2Pos((int) pos.x, (int)pos.y, (int)transform.position.z));
            // Random.Range(1, 4) yields 1 to 3, so the avatar name ends in 01, 02 or 03.
            monster.AvatarName = "minion_octopus_0" + Random.Range(1, 4).ToString();     
            Singleton2Mono<AudioManager>.GetInstance().PlayBossGenerateMinion();
        }
    }

    protected void SwallowSkill(float resotreRate)
    {
        // count is taken before any kills and includes the boss and same-type monsters that are
        // spared. With 6 visible monsters and rate 0.05, RestoreHp gets 0.3 and atkRate rises by
        // 0.06.
        int count = GameData.visiableMonsterList.Count;
        for (int i = 0; i < count; ++i)
        {
            Monster monster = GameData.visiableMonsterList[i] as Monster;
            if (monster != null && monster.monsterType != monsterType)
            {
                monster.ChangeState(ActorState.eDied, true);
            }
        }  
        RestoreHp(count * resotreRate);        
        BaseAttribute bAttr = new BaseAttribute();
        bAttr.extAttr.atkRate = 0.01f * count;
        AttrMaxEnhance(bAttr, true);
    }

    protected void EnhanceAtk(float rate)
    {
        BaseAttribute bAttr = new BaseAttribute();
        bAttr.extAttr.atkRate = rate;
        AttrMaxEnhance(bAttr, true);
    }
    
    protected override void DoDiedWork()
    {
        base.DoDiedWork();
        GameData.CheckBossRewards();
        Singleton2Mono<SteamWork>.GetInstance().UnlockAchievement(AchType.eACH94);
        
        CommonTooltipPanelBase.ClearList();
        
        BackpackEquipShopPanel.SetRefresh(true);
        BackpackPropShopPanel.SetRefresh(true);


        CommonTooltip.Instance.ShowPoem(true);
    }

    /// <summary>
    /// 1000 per sceneMode value, so a mode whose value is 2 gives 2000.
    /// </summary>
    public override int GetDropScores()
    {
        return 1000 * (int)GameData.sceneMode;
    }

	public override List<CommonTooltipMonsterSkillAttribute> GetToolTipDetail()
	{
		// One localized entry describing the spawning ability is appended to the base tooltip
		// list.
		List<CommonTooltipMonsterSkillAttribute> list = base.GetToolTipDetail();
		CommonTooltipMonsterSkillAttribute item = new CommonTooltipMonsterSkillAttribute();
		item.name = Localization.Get("cm_spawn_boss_affix_name");
		item.detail = Localization.Get("cm_spawn_boss_affix_detail");
		list.Add(item);
		return list;
	}

    public override bool NeedMonsterTipBg()
    {
        return false;
    }
}
