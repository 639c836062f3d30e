/*
 * Loads gods from the god_templete table and then drives a run's dealings with them. InitGodAttr
 * fills in localized text, buff and debuff rows, and the floor range for the current scene mode.
 * Sati turns the next buff level into an affix skill on the current hero. Betrayal and ExtraDebuff
 * attach debuff skills, and Pray trades max HP plus a per-god resource for the active god. The
 * static fields curGod, betrayalCounts, satiCounts and totalTattooes are shared by every instance
 * and hold run-wide state. Objects should come from GetGodMap or GetByType so that InitGodAttr has
 * run before Sati or the debuff methods read their lists.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

#region DB

/// <summary>
/// Fields tagged with DBFieldAttr map to table columns. floorMin, floorMax and isEnabled have no
/// column; InitGodAttr copies them from the god_group_templete row for the current scene mode.
/// </summary>
[System.Serializable]
[DBTableAttr("god_templete")]
public class GodAttribute : DbObjectBase<GodAttribute>
{
    [DBFieldAttr("id")]
    public int id;
    [DBFieldAttr("type")]
    public GodType type;
    [DBFieldAttr("is_unlock")]
    public bool isUnlock;
    public int floorMin;
    public int floorMax;
	[DBFieldAttr("is_in_sub_scene")]
	public bool isInSubScene;
	public bool isEnabled;
	/// <summary>
	/// Base price used by GetOutSatiGold, before the share of the player's gold is added.
	/// </summary>
	[DBFieldAttr("out_sati_cost")]
	public int outSatiCost;
	
	/// <summary>
	/// name, detail and ringName hold localization keys as read from the table; InitGodAttr
	/// overwrites them with the localized text.
	/// </summary>
	[DBFieldAttr("name")]
	public string name = string.Empty;
	
	[DBFieldAttr("detail")]
	public string detail = string.Empty;
	
	[DBFieldAttr("ring_name")]
	public string ringName = string.Empty;

	[DBFieldAttr("sprite_name")]
	public string spriteName = string.Empty;

    [DBFieldAttr("sprite_name_hl")]
    public string spriteNameHL = string.Empty;

    [DBFieldAttr("sprite_name_broken")]
    public string spriteNameBroken = string.Empty;

    [DBFieldAttr("ring_sprite_name")]
	public string ringSpriteName = string.Empty;

    /// <summary>
    /// Shared by all gods. Betrayal increments it and IsGodCanAppeared compares it against 2;
    /// nothing in this class resets it.
    /// </summary>
    public static int betrayalCounts = 0;
    /// <summary>
    /// Counts buff grants at level 1 and above across all gods; Sati unlocks an achievement once it
    /// reaches 9.
    /// </summary>
    public static int totalTattooes = 0;
    public static int satiCounts = 0;

    /// <summary>
    /// Per-god run flags. Sati sets isSati and isGodAppeared, Betrayal sets isBetrayal, and Reset
    /// clears only isSati and isBetrayal.
    /// </summary>
    public bool isSati = false;
    public bool isBetrayal = false;
    public bool isTattooAppearNextFloor = false;
    public bool isGodAppeared = false;

    /// <summary>
    /// Filled by InitGodAttr. Each GetByGodId returns null rather than an empty list when the god
    /// has no rows.
    /// </summary>
    public List<GodBuffAttribute> buffList;
    public List<GodDebuffAttribute> debuffList;
    public List<GodDebuffOutAttribute> extraDebuffList;

    /// <summary>
    /// True while fewer than two betrayals have happened: counts 0 and 1 give true, 2 gives false.
    /// </summary>
    public static bool IsGodCanAppeared()
    {
        return betrayalCounts < 2;
    }

    /// <summary>
    /// Matches rows whose type column equals the enum name. Only the first match is initialized and
    /// returned, and null comes back when there is none.
    /// </summary>
    public static GodAttribute GetByType(GodType type)
    {
        List<TripleItem> cond = new List<TripleItem>();
        cond.Add(new TripleItem("type", "=", type.ToString()));
        List<GodAttribute> attrList = GetDataFromDb(cond);
        if (attrList != null && attrList.Count > 0)
        {
            attrList[0] = InitGodAttr(attrList[0]);
            return attrList[0];
        }
        return null;
    }

    /// <summary>
    /// Re-reads and re-initializes every row on each call, so it returns new objects that carry
    /// none of the run flags set on earlier ones. It returns null, not an empty dictionary, for an
    /// empty table, and Dictionary.Add throws if two rows share a type.
    /// </summary>
    public static Dictionary<GodType, GodAttribute> GetGodMap()
    {
        List<GodAttribute> attrList = GetAllDataFromDb();
        Dictionary<GodType, GodAttribute> result = new Dictionary<GodType, GodAttribute>();
        if (attrList != null && attrList.Count > 0)
        {
            for (int i = 0; i < attrList.Count; i++)
            {
                attrList[i] = InitGodAttr(attrList[i]);
                result.Add(attrList[i].type, attrList[i]);
            }
            return result;
        }
        return null;
    }

    /// <summary>
    /// Expects a non-null map. The result follows the dictionary's enumeration order.
    /// </summary>
    public static List<GodAttribute> GetUnlockGodList(Dictionary<GodType, GodAttribute> godMap)
    {
        List<GodAttribute> result = new List<GodAttribute>();
        foreach(var item in godMap.Values)
        {
            if (item.isUnlock)
            {
                result.Add(item);
            }
        }
        return result;
    }

    /// <summary>
    /// Every mode requires a matching sub-scene flag, isEnabled, and a god that has not yet
    /// appeared. Normal mode also needs the floor inside an inclusive range: with floorMin 3 and
    /// floorMax 5, level 5 qualifies and level 6 does not. Other modes ignore floors but hold back
    /// the evil god until GameData.GetCurrentLevel() reaches 20.
    /// </summary>
    public static List<GodAttribute> GetGodListBySceneLevel(Dictionary<GodType, GodAttribute> godMap, int curSceneLvl,bool isSubScene)
    {
        List<GodAttribute> result = new List<GodAttribute>();
        foreach (var item in godMap.Values)
        {
            if (GameData.gameMode == GameMode.eNormal)
            {
                if (item.floorMin <= curSceneLvl && item.floorMax >= curSceneLvl && item.isInSubScene == isSubScene && item.isEnabled && !item.isGodAppeared)
                {
                    result.Add(item);
                }
            }
            else
            {
                if (item.isInSubScene == isSubScene && item.isEnabled && !item.isGodAppeared)
                {
                    if (item.type != GodType.eGodOfEvil || (item.type == GodType.eGodOfEvil && GameData.GetCurrentLevel() >= 20))
                    {
                        result.Add(item);
                    }
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Sets the field and writes is_unlock as 1 or 0 through UpdateDataToDb without an explicit
    /// condition; the base class decides which row is written.
    /// </summary>
    public void Change2Unlock(bool state)
    {
        this.isUnlock = state;
        List<CoupleItem> updateCol = new List<CoupleItem>();
        updateCol.Add(new CoupleItem("is_unlock", Convert.ToInt32(isUnlock).ToString()));
        UpdateDataToDb(updateCol);
    }

    /// <summary>
    /// Same write as Change2Unlock, but with an explicit condition on the type column, so every row
    /// with this type's name is updated.
    /// </summary>
    public void Change2UnlockByType(bool state)
    {
        this.isUnlock = state;
        List<CoupleItem> updateCol = new List<CoupleItem>();
        updateCol.Add(new CoupleItem("is_unlock", Convert.ToInt32(isUnlock).ToString()));
        List<CoupleItem> cond = new List<CoupleItem>();
        cond.Add(new CoupleItem("type", type.ToString()));
        UpdateDataToDb(updateCol, cond);
    }

    /// <summary>
    /// Works on a freshly loaded map, so the objects in any map obtained earlier keep their
    /// in-memory isUnlock value.
    /// </summary>
    public static void RestAllGods2Lock()
    {
        var godMap = GetGodMap();
        foreach(var item in godMap.Values)
        {
            item.Change2Unlock(false);
        }
    }

    #endregion

    #region Normal

    /// <summary>
    /// Mutates the object it is given and returns it. It must run once per loaded object, because a
    /// second call would look up the already localized text as a key. With no group row for the
    /// current scene mode, floorMin and floorMax stay 0 and isEnabled stays false, so
    /// GetGodListBySceneLevel never selects that god.
    /// </summary>
    protected static GodAttribute InitGodAttr(GodAttribute attr)
    {
        if (attr == null)
        {
            return null;
        }
        attr.name = GameData.localizationDBMap[attr.name];
        attr.detail = GameData.localizationDBMap[attr.detail];
        attr.ringName = GameData.localizationDBMap[attr.ringName];
        attr.buffList = GodBuffAttribute.GetByGodId(attr.id);
        attr.debuffList = GodDebuffAttribute.GetByGodId(attr.id);
        attr.extraDebuffList = GodDebuffOutAttribute.GetByGodId(attr.id);
        GodGroupAttribute groupAttr = GodGroupAttribute.GetByMainId(attr.id);
        if (groupAttr != null)
        {
            attr.floorMin = groupAttr.floorMin;
            attr.floorMax = groupAttr.floorMax;
            attr.isEnabled = groupAttr.isEnabled;
        }
        return attr;
    }

    /// <summary>
    /// The god currently worshipped, shared across all instances. Sati sets it; Betrayal and
    /// BetrayalByNoDebuff clear it.
    /// </summary>
    public static GodAttribute curGod = null;

    /// <summary>
    /// Number of buff levels already granted, which is also the level of the buff Sati looks for
    /// next. IsAllUnlock treats 4 as complete.
    /// </summary>
    protected int currentLvl = 0;

    /// <summary>
    /// Maps the god to its quest condition and sets that condition to state. It unlocks the per-god
    /// achievement and the general one even when state is false, for example when a god is left. An
    /// unmatched type leaves the condition as eUnknow.
    /// </summary>
    protected void SetCond(GodAttribute god, bool state)
    {
        if (god == null)
        {
            return;
        }
        QuestEventCondType type = QuestEventCondType.eUnknow;
        switch (god.type)
        {
            case GodType.eGodOfRock:
                type = QuestEventCondType.eGodOfRock;
                Singleton2Mono<SteamWork>.GetInstance().UnlockAchievement(AchType.eACH18);
                break;
            case GodType.eGodOfMagic:
                type = QuestEventCondType.eGodOfMagic;
                Singleton2Mono<SteamWork>.GetInstance().UnlockAchievement(AchType.eACH21);
                break;
            case GodType.eGodOfCure:
                type = QuestEventCondType.eGodOfCure;
                Singleton2Mono<SteamWork>.GetInstance().UnlockAchievement(AchType.eACH23);
                break;
            case GodType.eGodOfDesolation:
                type = QuestEventCondType.eGodOfDesolation;
                Singleton2Mono<SteamWork>.GetInstance().UnlockAchievement(AchType.eACH24);
                break;
            case GodType.eGodOfContract:
                type = QuestEventCondType.eGodOfContract;
                Singleton2Mono<SteamWork>.GetInstance().UnlockAchievement(AchType.eACH19);
                break;
            case GodType.eGodOfEvil:
                type = QuestEventCondType.eGodOfEvil;
                Singleton2Mono<SteamWork>.GetInstance().UnlockAchievement(AchType.eACH25);
                break;
            case GodType.eGodOfRevenge:
                type = QuestEventCondType.eGodOfRevenge;
                Singleton2Mono<SteamWork>.GetInstance().UnlockAchievement(AchType.eACH20);
                break;
            case GodType.eGodOfCombat:
                type = QuestEventCondType.eGodOfCombat;
                Singleton2Mono<SteamWork>.GetInstance().UnlockAchievement(AchType.eACH17);
                break;
            case GodType.eGodOfGoblin:
                type = QuestEventCondType.eGodOfGoblin;
                Singleton2Mono<SteamWork>.GetInstance().UnlockAchievement(AchType.eACH22);
                break;
        }
        if(god.type != GodType.eUnkonw)
        {
            Singleton2Mono<SteamWork>.GetInstance().UnlockAchievement(AchType.eACH6);
        }
        GameData.SetCondState(type, state);
    }

    /// <summary>
    /// Clears the previous god's condition before setting this one's. Switching from god A to god B
    /// therefore leaves A false and B true.
    /// </summary>
    protected void CheckCond()
    {
        if (curGod != null)
        {
            SetCond(curGod, false);
        }
        SetCond(this, true);
    }

    /// <summary>
    /// The first call persistently unlocks the god and saves cloud data. It then searches for a
    /// buff whose level equals currentLvl and grants at most one per call. It returns true only
    /// when a skill was built; it returns false once all levels are granted or when no matching
    /// buff yields a skill. Example: with buffs at levels 0 to 3, the first call adds the level 0
    /// skill to godBuffSkillList and sets currentLvl to 1, and later calls add to
    /// godLearnedSkillList.
    /// </summary>
    public bool Sati(bool isSati = true)
    {
        if (!isUnlock)
        {
            Change2Unlock(true);
            Singleton2Mono<SteamWork>.GetInstance().SmallSaveCloudData();
        } 
        if (buffList.Count > 0 && currentLvl < buffList.Count)
        {
            foreach (var buff in buffList)
            {
                if (buff.level == currentLvl)
                {
                    // The god becomes current only if it differs from curGod, so worshipping the
                    // same god again just grants the next level. With isSati false, the skill is
                    // granted without changing curGod, counters or the bonus.
                    if (curGod == null || curGod.type != this.type)
                    {
                        if (isSati)
                        {
                            curGod = this;
                            this.isSati = true;
                            this.isTattooAppearNextFloor = true;
                            satiCounts += 1;
                            CheckCond();
                            GameData.SetInitialGodType(curGod.type);
                            this.isGodAppeared = true;
                            DataStatistics.data.extraBonus += 100;
                        } 
                    }
                    // generate affix
                    // buff 生成一个 affix
                    AffixBaseAttribute affix = new AffixBaseAttribute();
                    affix.affixDetail = buff.detail;
                    affix.round = 0;
                    // Built with a fixed value (min equals max equals effectVal) and round 0.
                    affix.minVal = affix.maxVal = buff.effectVal;
                    affix.triggerRate = buff.triggerRate;
                    // 将 buff 转化为 affix
                    AffixSkillBase skill = GodBuffAffixFacotry.GenerateByType(buff.type);
                    if (skill != null)
                    {
                        skill.godBuff = buff;
                        skill.SetAffixAttr(affix);
                        skill.SetOwner(Hero.GetCurHero());
                        if (skill.isTargetSelf)
                        {
                            skill.SetTarget(Hero.GetCurHero());
                        }
                        if (buff.level == 0)
                        {
                            Hero.GetCurHero().godBuffSkillList.Add(skill);
                        }
                        else
                        {
                            Hero.GetCurHero().godLearnedSkillList.Add(skill);
                        }

                        // Checked before currentLvl is incremented, so the level 0 grant is never
                        // counted. Once the total reaches 9, every later grant calls
                        // UnlockAchievement again.
                        if (currentLvl >= 1)
                        {
                            totalTattooes += 1;
                        }
                        if (totalTattooes >= 9)
                        {
                            Singleton2Mono<SteamWork>.GetInstance().UnlockAchievement(AchType.eACH9);
                        }

                        // Incremented only after the factory returned a skill, so a null result
                        // leaves the level unchanged and the loop moves on to the other buffs.
                        currentLvl += 1;
                        return true;
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Adds every out-debuff as a skill on godDebuffSkillList and always returns true. It changes
    /// neither curGod nor any flag or counter.
    /// </summary>
    public bool ExtraDebuff()
    {
        // loop add affix
        foreach (var debuff in extraDebuffList)
        {
            // generate affix
            AffixBaseAttribute affix = new AffixBaseAttribute();
            affix.affixDetail = debuff.detail;
            affix.round = 0;
            affix.minVal = affix.maxVal = debuff.effectVal;
            AffixSkillBase skill = GodOutDebuffAffixFactory.GenerateByType(debuff.type);
            if (skill != null)
            {
                skill.SetAffixAttr(affix);
                skill.SetOwner(Hero.GetCurHero());
                if (skill.isTargetSelf)
                {
                    skill.SetTarget(Hero.GetCurHero());
                }
                Hero.GetCurHero().godDebuffSkillList.Add(skill);
            }
        }
        return true;
    }

    /// <summary>
    /// SetCond is passed curGod rather than this, while the debuffs attached come from this god's
    /// debuffList. Buff skills that were already granted are not removed here.
    /// </summary>
    public bool Betrayal()
    {
        SetCond(curGod, false);
        // generate affix
        foreach (var debuff in debuffList)
        {
            AffixBaseAttribute affix = new AffixBaseAttribute();
            affix.affixDetail = debuff.detail;
            affix.round = 0;
            affix.minVal = affix.maxVal = debuff.effectVal;
            AffixSkillBase skill = GodDebuffAffixFactory.GenerateByType(debuff.type);
            if (skill != null)
            {
                skill.SetAffixAttr(affix);
                skill.SetOwner(Hero.GetCurHero());
                if (skill.isTargetSelf)
                {
                    skill.SetTarget(Hero.GetCurHero());
                }
                Hero.GetCurHero().godDebuffSkillList.Add(skill);
            }
        }

        isSati = false;
        isBetrayal = true;
        curGod = null;
        betrayalCounts += 1;
        DataStatistics.data.extraBonus += 500;
        GameData.SetInitialGodType(GodType.eUnkonw);
        Singleton2Mono<SteamWork>.GetInstance().UnlockAchievement(AchType.eACH7);
        // Achievement 7 is unlocked on every betrayal; achievement 8 is unlocked from the second
        // one on.
        if (betrayalCounts >= 2)
        {
            Singleton2Mono<SteamWork>.GetInstance().UnlockAchievement(AchType.eACH8);
        }

        return true;
    }

    /// <summary>
    /// Strips god buffs through RemoveGodBuff and adds no debuffs. betrayalCounts and the bonus
    /// stay as they are, so IsGodCanAppeared is unaffected.
    /// </summary>
    public void BetrayalByNoDebuff()
    {
        SetCond(curGod, false);
        Hero.GetCurHero().RemoveGodBuff();
        isSati = false;
        isBetrayal = false;
        curGod = null;
        GameData.SetInitialGodType(GodType.eUnkonw);
    }

    /// <summary>
    /// Leaves isGodAppeared, isTattooAppearNextFloor and every static counter untouched.
    /// </summary>
    public void Reset()
    {
        isSati = false;
        isBetrayal = false;
        currentLvl = 0;
    }

    /// <summary>
    /// Sets the level directly without granting any skills, so the hero's skill lists are not
    /// adjusted to match.
    /// </summary>
    public void SetUnLockLevel(int lvl)
    {
        currentLvl = lvl;
    }

    public int GetUnLockLevel()
    {
        return currentLvl;
    }

    public bool IsAllUnlock()
    {
        return currentLvl >= 4;
    }

    /// <summary>
    /// The cast truncates. For example, cost 50 with 237 gold gives 50 + (int)23.7 = 73.
    /// </summary>
    public int GetOutSatiGold()
    {
        return outSatiCost + (int)(GameData.userProperty.goldCoins * 0.1f);
    }

    /// <summary>
    /// Reads the in-memory GameData.godMap, not the database, and reports only unlocked gods.
    /// </summary>
    public static List<GodStashInfo> GetGodStashList()
    {
        List<GodStashInfo> result = new List<GodStashInfo>();
        foreach(var godType in GameData.godMap.Keys)
        {
            GodAttribute godAttr = GameData.godMap[godType];
            if (godAttr.isUnlock)
            {
                GodStashInfo info = new GodStashInfo();
                info.type = godAttr.type;
                info.curLvl = godAttr.GetUnLockLevel();
                info.isBetrayal = godAttr.isBetrayal;
                result.Add(info);
            }
        }
        return result;
    }

    /// <summary>
    /// Does something only when a god is current. Each case checks its cost against the hero's full
    /// max HP and lowers the maximum through AttrMaxEnhance with negative values. The strict needHp
    /// &lt; bloodCap check keeps a positive cost from reaching the whole maximum. It returns false
    /// and changes nothing when a check fails or the type is unmatched.
    /// </summary>
    public static bool Pray(int needHp)
    {
        if (curGod != null)
        {
            Hero tmpHero = Hero.curHero;
            int bloodCap = Hero.curHero.MaxAttr.GetFullHp();
            bool isDone = false;
            switch (curGod.type)
            {
                case GodType.eGodOfCombat:
                    if (needHp < bloodCap)
                    {
                        BaseAttribute curAttr = new BaseAttribute();
                        curAttr.hp = -needHp;
                        tmpHero.AttrMaxEnhance(curAttr, true);
                        tmpHero.dmgAllBuff -= 1;
                        isDone = true;
                    }
                    break;
                case GodType.eGodOfMagic:
                    if (needHp < bloodCap && tmpHero.MaxAttr.magic > 1)
                    {
                        BaseAttribute curAttr = new BaseAttribute();
                        curAttr.hp = -needHp;
                        curAttr.magic = -1;
                        tmpHero.AttrMaxEnhance(curAttr, true);
                        isDone = true;
                    }
                    break;
                case GodType.eGodOfGoblin:
                    if (needHp < bloodCap)
                    {
                        BaseAttribute curAttr = new BaseAttribute();
                        curAttr.hp = -needHp;
                        tmpHero.AttrMaxEnhance(curAttr, true);
                        // CeilToInt rounds the 10% up: 237 gold gives 23.7, so 24 coins are
                        // removed. GetOutSatiGold truncates instead.
                        tmpHero.PickUpCoin(-Mathf.CeilToInt(GameData.userProperty.goldCoins * 0.1f), false); // 扣除金币
                        isDone = true;
                    }
                    break;
                case GodType.eGodOfCure:
                    if (needHp < bloodCap && MagicBltUI.MaxMagicVal() > 5)
                    {
                        BaseAttribute curAttr = new BaseAttribute();
                        curAttr.hp = -needHp;
                        tmpHero.AttrMaxEnhance(curAttr, true);
                        MagicBltUI.IncMaxLvl(-5);
                        isDone = true;
                    }
                    break;
                case GodType.eGodOfRevenge:
                    if (bloodCap > 1)
                    {
                        BaseAttribute curAttr = new BaseAttribute();
                        // (-bloodCap) / 2 truncates toward zero: a cap of 7 lowers max HP by 3.
                        curAttr.hp = -bloodCap / 2;
                        tmpHero.AttrMaxEnhance(curAttr, true);
                        isDone = true;
                    }
                    break;
                case GodType.eGodOfDesolation:
                    // Needs at least one gold, one silver and one copper rune stone, and removes
                    // one random stone of each.
                    if (needHp < bloodCap && RuneStoneManager.CheckRuneStoneEnough(SceneStarType.eGold, 1) && RuneStoneManager.CheckRuneStoneEnough(SceneStarType.eSilver, 1) && RuneStoneManager.CheckRuneStoneEnough(SceneStarType.eCopper, 1))
                    {
                        BaseAttribute curAttr = new BaseAttribute();
                        curAttr.hp = -needHp;
                        tmpHero.AttrMaxEnhance(curAttr, true);
                        RuneStoneManager.DeleteRandomRuneStone(SceneStarType.eCopper,1);
                        RuneStoneManager.DeleteRandomRuneStone(SceneStarType.eSilver, 1);
                        RuneStoneManager.DeleteRandomRuneStone(SceneStarType.eGold, 1);
                        isDone = true;
                    }
                    break;
                case GodType.eGodOfContract:
                    if (needHp < bloodCap && MagicBltUI.MaxMagicVal() > 5 && tmpHero.MaxAttr.magic > 1)
                    {
                        BaseAttribute curAttr = new BaseAttribute();
                        curAttr.hp = -needHp;
                        curAttr.magic = -1;
                        tmpHero.AttrMaxEnhance(curAttr, true);
                        MagicBltUI.IncMaxLvl(-5);
                        isDone = true;
                    }
                    break;
                case GodType.eGodOfRock:
                    if (needHp < bloodCap)
                    {
                        BaseAttribute curAttr = new BaseAttribute();
                        curAttr.hp = -needHp;
                        tmpHero.AttrMaxEnhance(curAttr, true);
                        isDone = true;
                    }
                    break;
                // Always succeeds at no cost.
                case GodType.eGodOfEvil:
                    isDone = true;
                    break;
                default:
                    break;
            }
            return isDone;
        }
        return false;
    }

    /// <summary>
    /// The numbers passed to the format strings mirror Pray's costs: 1 magic, a 0.1 gold fraction,
    /// 5 magic bullet levels and half of max HP. They must be changed together with Pray. An
    /// unmatched type yields an empty string.
    /// </summary>
    public static string GetPrayTips(GodType type, int needHp)
    {
        string result = string.Empty;
        switch (type)
        {
            case GodType.eGodOfCombat:
                result = string.Format(Localization.Get("at_god_pray_tip_combat"),needHp,1);
                break;
            case GodType.eGodOfMagic:
                result = string.Format(Localization.Get("at_god_pray_tip_magic"), needHp, 1);
                break;
            case GodType.eGodOfGoblin:
                result = string.Format(Localization.Get("at_god_pray_tip_treasure"), needHp, 0.1f);
                break;
            case GodType.eGodOfCure:
                result = string.Format(Localization.Get("at_god_pray_tip_cure"), needHp, 5);
                break;
            case GodType.eGodOfRevenge:
                result = string.Format(Localization.Get("at_god_pray_tip_revenge"), 0.50f);
                break;
            case GodType.eGodOfDesolation:
                result = string.Format(Localization.Get("at_god_pray_tip_desolation"), needHp);
                break;
            case GodType.eGodOfContract:
                result = string.Format(Localization.Get("at_god_pray_tip_contract"), needHp, 5,1);
                break;
            case GodType.eGodOfRock:
                result = string.Format(Localization.Get("at_god_pray_tip_rock"), needHp);
                break;
            case GodType.eGodOfEvil:
                result = string.Format(Localization.Get("at_god_pray_tip_evil"));
                break;
            default:
                break;
        }
        return result;
    }
    #endregion
}
