/*
 * Loads the encrypted save stored in PlayerPrefs under RSKStash, caches the parsed RSKStash, and
 * copies its game and hero sections into static game state and the current hero. Every getter and
 * initializer calls Init first, which loads only while the cache is null; UnInit clears it so the
 * next call reloads. GameDataInit restores scene mode, conquer type, level, keys, events and
 * conditions, and HeroDataInit needs the current hero to exist before it restores attributes,
 * equipment, gods, props, skills, affix counters and buffs.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 游戏存档管理
/// </summary>
public class GameSaveManager : Singleton<GameSaveManager>
{
    //机选属性存档
    protected RSKStash rskStash;

    public void Init()
    {
        // If parsing yields null, the cache stays null and every later call repeats the read,
        // decryption and parse.
        if(rskStash == null)
        {
            string encodeContent = PlayerPrefs.GetString("RSKStash", string.Empty);
            string decodeContent = CommonUtils.DecryptData(encodeContent);
            rskStash = RSKStash.ParseToObject(decodeContent);
        }
    }

    public void UnInit()
    {
        // Drops the cache so the next Init reads PlayerPrefs again and picks up any save written
        // since.
        rskStash = null;
    }

    #region 游戏属性存档

    public GameStashInfo GetGameStash()
    {
        Init();

        return rskStash != null ? rskStash.gameStash : null;
    }

    public void GameDataInit()
    {
        Init();

        GameStashInfo info = rskStash != null ? rskStash.gameStash : null;
        if (info != null)
        {
            // All stored fields are assigned before CheckSceneMode, which runs last.
            GameData.sceneMode = rskStash.gameStash.sceneMode;
            ConquerFactory.InitByType(rskStash.gameStash.conquerType);
            GameData.SetCurrentLevel(rskStash.gameStash.curLvl);
            GameData.userKeys = rskStash.gameStash.userKeys;
            SpecialSceneManager.preGameMode = rskStash.gameStash.preGameMode;
            SpecialSceneManager.preAppearMap = rskStash.gameStash.preAppearMap;
            // Events are saved as an id list and rebuilt into event objects here.
            GameData.eventManagerList = EventAttribute.GetEventsListByIdList(rskStash.gameStash.eventIdList);
            GameData.condsMap = rskStash.gameStash.condsMap;
            GameData.banAutoAttacRemotekMonsterList = rskStash.gameStash.banAutoAttacRemotekMonsterList;
            TombStone.vampireFindWitchCount = rskStash.gameStash.vampireFindWitchCount;
            GameData.CheckSceneMode();
        }
    }

    #endregion 游戏属性存档

    #region 玩家属性存档

    public HeroStashInfo GetHeroStash()
    {
        Init();

        return rskStash != null ? rskStash.heroStash : null;
    }

    public void HeroDataInit()
    {
        Init();

        GameStashInfo gameStash = rskStash != null ? rskStash.gameStash : null;
        HeroStashInfo info = rskStash != null ? rskStash.heroStash : null;
        if (info != null)
        {
            Hero hero = Hero.GetCurHero();

            hero.exp = info.exp;
            // LevelCheck runs right after exp is set and before the attribute objects are replaced
            // from the stash.
            hero.LevelCheck();
            hero.BaseAttr = (ActorAttribute)info.baseAttr.DeepClone();
            hero.FinalAttr = (ActorAttribute)info.finalAttr.DeepClone();
            hero.MaxAttr = (ActorAttribute)info.maxAttr.DeepClone();
            hero.EnhanceAttr = (BaseAttribute)info.enhanceAttr.DeepClone();
            hero.EquipEnhanceAttr = (EquipAttribute)info.equipEnhanceAttr.DeepClone();

            hero.equipList = info.equipedEquipList;
            // Only the equipped list is passed isPutOn true, so only those items are put on; the
            // bag and backup lists are just linked and given an owner.
            ValidEquipContent(hero, hero.equipList, true);

            hero.itemList = info.unequipedEquipList;
            ValidEquipContent(hero, hero.itemList);

            hero.backupEquipList = info.backupEquipList;
            ValidEquipContent(hero, hero.backupEquipList);

            // A stash without statistics leaves DataStatistics as it was.
            if (info.statisticsObj != null)
            {
                DataStatistics.total = info.statisticsObj;
                DataStatistics.data.curLvlKilledMonsters = DataStatistics.total.curLvlKilledMonsters;
            }

            InitGod(info);
            InitProp(info);
            InitSkill(info);

            hero.PreArmor = info.preArmor;
            hero.CurArmor = info.curArmor;
            hero.MaxArmor = info.maxArmor;
            MagicBltUI.SetStashInfo(info.magicBltStashInfo);
            // Dealt-damage buffs are restored only when the save recorded a safe exit; the
            // taken-damage debuffs below are restored either way.
            if (gameStash.isSafeExit)
            {
                hero.dmgAllBuff = info.dmgAllBuff;
                hero.dmgPhyBuff = info.dmgPhyBuff;
                hero.dmgMagBuff = info.dmgMagBuff;
            }
            hero.takeDmgAllDebuff = info.takeDmgAllDebuff;
            hero.takeDmgPhyDeuff = info.takeDmgPhyDeuff;
            hero.takeDmgMagDebuff = info.takeDmgMagDebuff;
            hero.PrayCounts = info.prayCounts;
            CurseAffix.curseVal = info.curseVal;
            CurseAffix.overlapCount = info.curseOverlapCount;
            // Each affix gets its value and overlap count before its ForceInit call.
            CurseAffix.ForceInit();
            EtchAffix.etchVal = info.etchVal;
            EtchAffix.overlapCount = info.etchOverlapCount;
            EtchAffix.ForceInit();
            WeakenAffix.weakenVal = info.weakenVal;
            WeakenAffix.overlapCount = info.weakenOverlapCount;
            WeakenAffix.ForceInit();
            // Entries are read by position, so the list must have been saved with the HP,
            // all-resist, MF and coin values in that order.
            if (CommonUtils.IsListValid(info.buffDisplayList))
            {
                BuffManagerBase.GetInstance().setBuff(ActorBuffState.eHpUp, info.buffDisplayList[0]);
                BuffManagerBase.GetInstance().setBuff(ActorBuffState.eAllResistUp, info.buffDisplayList[1]);
                BuffManagerBase.GetInstance().setBuff(ActorBuffState.eMfUp, info.buffDisplayList[2]);
                BuffManagerBase.GetInstance().setBuff(ActorBuffState.eCoinUp, info.buffDisplayList[3]);
            }

            // Reassigns the attribute properties to the stash's own attribute objects, replacing
            // the deep clones assigned near the start.
            hero.BaseAttr = info.baseAttr;
            hero.FinalAttr = info.finalAttr;
            hero.MaxAttr = info.maxAttr;
            hero.EnhanceAttr = info.enhanceAttr;
            hero.EquipEnhanceAttr = info.equipEnhanceAttr;

            // Runs last, after props, skills and the soul meter data have been restored.
            MagicBltUI.CheckPropCanUse();
        }
    }

    /// <summary>
    /// Each non-null item gets InitEquipInfo and its owner set; null entries are skipped, and with
    /// isPutOn true valid items are also put on via PutOn(false, true).
    /// </summary>
    protected void ValidEquipContent(Hero owner, List<EquipAttribute> list, bool isPutOn = false)
    {
        if (CommonUtils.IsListValid(list))
        {
            foreach (EquipAttribute equip in list)
            {
                if (equip != null)
                {
                    equip.InitEquipInfo();
                    equip.owner = owner;
                    if (isPutOn && equip.isValid)
                    {
                        equip.PutOn(false, true);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Replays each god's level: the current god unlocks at level 0 and receives Sati(true) curLvl
    /// times, while other gods unlock at level 1, receive one fewer Sati(false) call, and are
    /// skipped below level 2. Example: a non-current god saved at level 3 unlocks at 1 and gets two
    /// calls; one saved at level 1 is skipped.
    /// </summary>
    protected void InitGod(HeroStashInfo heroStash)
    {
        if (!CommonUtils.IsListValid(heroStash.godStashList))
            return;

        //当前祭拜的红衣主教
        GodType curType = heroStash.curGodType;
        foreach (GodStashInfo item in heroStash.godStashList)
        {
            int unLockLev = 1;
            bool isCurGod = false;
            int curLev = item.curLvl;
            if (curType == item.type)
            {
                unLockLev = 0;
                isCurGod = true;
            }

            // Every saved type needs an entry in godMap; isBetrayal is set even for gods skipped
            // just below.
            GodAttribute attr = GameData.godMap[item.type];
            attr.isBetrayal = item.isBetrayal;
            if (!isCurGod)
            {
                if (curLev < 2)
                    continue;

                curLev--;
            }

            attr.SetUnLockLevel(unLockLev);
            for (int i=0; i<curLev; i++)
            {
                attr.Sati(isCurGod);
            }
        }

        GodAttribute.betrayalCounts = heroStash.betrayalCounts;
    }

    protected void InitProp(HeroStashInfo heroStash)
    {
        if (!CommonUtils.IsListValid(heroStash.propTypeList))
            return;

        foreach (PropType item in heroStash.propTypeList)
        {
            // Each listed type is added once per occurrence, so a type saved twice is added twice.
            PropUIManager.AddProp(PropItem.GetPropAttrByType(item), 0);
        }
    }

    protected void InitSkill(HeroStashInfo heroStash)
    {
        if (!CommonUtils.IsListValid(heroStash.skillTypeList))
            return;

        foreach (SkillType item in heroStash.skillTypeList)
        {
            SkillUI.LearnSkill(HeroSkillTemplete.GetSkillByType(item), true);
        }
    }

    #endregion 玩家属性存档
}
