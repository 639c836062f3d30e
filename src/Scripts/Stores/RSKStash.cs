/*
 * Builds a snapshot of the run in progress from the game's static state and the current hero, and
 * turns it to and from JSON with Newtonsoft. MakeStash fills the level part from GameData,
 * SpecialSceneManager and TombStone. It fills the hero part from Hero.GetCurHero, the prop, skill
 * and magic UI lists, the curse, etch and weaken affixes, the god data and the statistics.
 * ParseToObject and ChangeToString share one settings object. A stash read back can still lack
 * either part, which CheckDataValid reports.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

// 进行中游戏的存档：关卡信息 + 英雄信息，JSON 保存在 PlayerPrefs "RSKStash"
[Serializable]
public class RSKStash
{
    public GameStashInfo gameStash;
    public HeroStashInfo heroStash;

    /// <summary>
    /// With Ignore, a property that points back to an object already being written is skipped.
    /// Newtonsoft's default would instead throw on such a loop.
    /// </summary>
    private static JsonSerializerSettings settings = new JsonSerializerSettings { ReferenceLoopHandling = ReferenceLoopHandling.Ignore };

    public static RSKStash ParseToObject(string dataStr)
    {
        // Null or empty text gives null without logging anything.
        if (string.IsNullOrEmpty(dataStr))
        {
            return null;
        }
        try
        {
            return JsonConvert.DeserializeObject<RSKStash>(dataStr, settings);
        }
        catch (Exception e)
        {
            // Every parse failure is logged and swallowed, so the caller gets the same null as for
            // empty text.
            UnityEngine.Debug.Log("RSKStash parse failed: " + e.Message);
            return null;
        }
    }

    public string ChangeToString()
    {
        return JsonConvert.SerializeObject(this, settings);
    }

    public bool CheckDataValid()
    {
        // The null checks come first, so a stash missing either part gives false without calling
        // into it.
        return gameStash != null && heroStash != null && gameStash.CheckDataValid() && heroStash.CheckDataValid();
    }

    public static RSKStash MakeStash(bool isForceQuit)
    {
        RSKStash stash = new RSKStash();
        stash.gameStash = MakeGameStash(isForceQuit);
        stash.heroStash = MakeHeroStash();
        return stash;
    }

    protected static GameStashInfo MakeGameStash(bool isForceQuit)
    {
        GameStashInfo info = new GameStashInfo();
        // The flag is inverted: MakeStash(true) stores isSafeExit false.
        info.isSafeExit = !isForceQuit;
        info.conquerType = GameData.selectedConquer;
        info.sceneMode = GameData.sceneMode;
        info.curLvl = GameData.GetCurrentLevel();
        info.userKeys = GameData.userKeys;
        if (SpecialSceneManager.preAppearMap != null)
        {
            // The copy keeps later changes to the manager's map out of the stash; with no map the
            // stash keeps its own default.
            info.preAppearMap = new Dictionary<int, bool>(SpecialSceneManager.preAppearMap);
        }
        if (SpecialSceneManager.curSpecialScene != null)
        {
            // With no special scene active, curSpecialSceneType keeps its default value.
            info.curSpecialSceneType = SpecialSceneManager.curSpecialScene.type;
        }
        // Only event ids are saved, one per entry of the event list, in list order.
        foreach (EventAttribute e in GameData.eventManagerList)
        {
            info.eventIdList.Add(e.id);
        }
        info.condsMap = new Dictionary<QuestEventCondType, bool>(GameData.condsMap);
        info.banAutoAttacRemotekMonsterList = new List<MonsterType>(GameData.banAutoAttacRemotekMonsterList);
        info.preGameMode = SpecialSceneManager.preGameMode;
        info.vampireFindWitchCount = TombStone.vampireFindWitchCount;
        return info;
    }

    protected static HeroStashInfo MakeHeroStash()
    {
        // A current hero is required: if this is null, the next line throws
        // NullReferenceException.
        Hero hero = Hero.GetCurHero();
        HeroStashInfo info = new HeroStashInfo();
        info.exp = hero.exp;
        info.preArmor = hero.PreArmor;
        info.curArmor = hero.CurArmor;
        info.maxArmor = hero.MaxArmor;
        info.baseAttr = hero.BaseAttr;
        info.finalAttr = hero.FinalAttr;
        info.maxAttr = hero.MaxAttr;
        info.equipEnhanceAttr = hero.EquipEnhanceAttr;
        info.enhanceAttr = hero.EnhanceAttr;
        // The order is fixed at HP up, all-resist up, MF up, coin up, so a reader must index the
        // list in the same order.
        info.buffDisplayList = new List<int> { GetBuffCount(ActorBuffState.eHpUp), GetBuffCount(ActorBuffState.eAllResistUp),
            GetBuffCount(ActorBuffState.eMfUp), GetBuffCount(ActorBuffState.eCoinUp) };
        info.equipedEquipList = hero.equipList;
        info.unequipedEquipList = hero.itemList;
        info.backupEquipList = hero.backupEquipList;
        info.propTypeList = PropUIManager.GetPropsTypeList();
        info.skillTypeList = SkillUI.GetTypesList();
        info.magicBltStashInfo = MagicBltUI.GetStashInfo();
        info.dmgAllBuff = hero.dmgAllBuff;
        info.dmgPhyBuff = hero.dmgPhyBuff;
        info.dmgMagBuff = hero.dmgMagBuff;
        info.takeDmgAllDebuff = hero.takeDmgAllDebuff;
        info.takeDmgPhyDeuff = hero.takeDmgPhyDeuff;
        info.takeDmgMagDebuff = hero.takeDmgMagDebuff;
        info.curseVal = CurseAffix.curseVal;
        info.curseOverlapCount = CurseAffix.overlapCount;
        info.etchVal = EtchAffix.etchVal;
        info.etchOverlapCount = EtchAffix.overlapCount;
        info.weakenVal = WeakenAffix.weakenVal;
        info.weakenOverlapCount = WeakenAffix.overlapCount;
        // With no current god, GodType.eUnkonw is stored.
        info.curGodType = GodAttribute.curGod == null ? GodType.eUnkonw : GodAttribute.curGod.type;
        info.godStashList = GodAttribute.GetGodStashList();
        info.betrayalCounts = GodAttribute.betrayalCounts;
        info.prayCounts = hero.PrayCounts;
        info.statisticsObj = DataStatistics.total;
        return info;
    }

    static int GetBuffCount(ActorBuffState type)
    {
        int count;
        // TryGetValue leaves count at 0 when the buff type has no entry, so a buff never applied
        // saves as 0.
        BuffManagerBase.GetInstance().buffCountMap.TryGetValue(type, out count);
        return count;
    }
}
