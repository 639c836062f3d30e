/*
 * Applies the outcome of a quest event to the current hero and to global game state. DoneByType
 * takes a result type and a numeric value and, in one switch, turns them into a stat change, a
 * resource gain or loss, an item, skill, rune stone or god change, or a scene change. DoneByTable
 * handles results carried as a Lua table; its only case, ePlusForever, goes through PlusForever
 * and PlusHeroAttr to add permanent per-hero attribute bonuses and save them. Nothing is kept
 * between calls: every effect goes straight into shared objects such as Hero.GetCurHero(),
 * GameData, MagicBltUI, RuneStoneManager and GodAttribute.curGod.
 */
using PixelCrushers.DialogueSystem.Lua;

/// <summary>
/// Every member is static, so instances carry no state and callers use the class name.
/// </summary>
internal class EventResultFactory
{
    /// <summary>
    /// Runs the single effect chosen by type, using val as its amount, a rate, or an enum value
    /// cast from it; a type with no case does nothing.
    /// </summary>
    public static void DoneByType(QuestEventResultType type, float val)
    {
        // Built anew on each call, so a change from an earlier event never carries into this one.
        BaseAttribute addAttr = new BaseAttribute();
        // The cast truncates toward zero (2.7 gives 2, -2.7 gives -2). Every case except
        // eCurseOfHpByRate and eLoseCoinByRate uses this integer.
        int valInt = (int)val;
        // Clears the hero's died-by-event marker before any case runs, passing null.
        GameData.SetHeroDieByEvent(null);
        switch (type)
        {
            // Curses subtract from the delta and blesses add to it before AttrMaxEnhance(addAttr,
            // true) applies it; for example, val 5 makes addAttr.hp -5 here.
            case QuestEventResultType.eCurseOfHp:
                addAttr.hp -= valInt;
                Hero.GetCurHero().AttrMaxEnhance(addAttr, true);
                break;
            // Uses the raw float, so a rate such as 0.1 survives; through valInt it would truncate
            // to 0.
            case QuestEventResultType.eCurseOfHpByRate:
                addAttr.extAttr.hpRate -= val;
                Hero.GetCurHero().AttrMaxEnhance(addAttr, true);
                break;
            case QuestEventResultType.eCurseOfMp:
                addAttr.magic -= valInt;
                Hero.GetCurHero().AttrMaxEnhance(addAttr, true);
                break;
            case QuestEventResultType.eCurseOfDex:
                addAttr.dex -= valInt;
                Hero.GetCurHero().AttrMaxEnhance(addAttr, true);
                break;
            case QuestEventResultType.eCurseOfStrength:
                addAttr.strength -= valInt;
                Hero.GetCurHero().AttrMaxEnhance(addAttr, true);
                break;
            case QuestEventResultType.eCurseOfStamina:
                addAttr.stamina -= valInt;
                Hero.GetCurHero().AttrMaxEnhance(addAttr, true);
                // Passes the signed stamina change times the hero's GetStamina2Hp factor, so a
                // curse of 3 sends -3 times that factor and the bless case sends +3 times it.
                BloodItem.SetBaseVal(addAttr.stamina * Hero.GetCurHero().GetStamina2Hp());
                break;
            case QuestEventResultType.eCurseOfIntelligence:
                addAttr.intelligence -= valInt;
                Hero.GetCurHero().AttrMaxEnhance(addAttr, true);
                break;
            case QuestEventResultType.eCurseOfDied:
                // Takes a fixed 1 hp and ignores val. The achievement is unlocked only when an
                // event is in progress and its type is eSkullOfLich.
                Hero.GetCurHero().LoseHp(1);
                if(EventDispatcher.curEvent != null && EventDispatcher.curEvent.type == QuestEventType.eSkullOfLich)
                {
                    Singleton2Mono<SteamWork>.GetInstance().UnlockAchievement(AchType.eACH53);
                }
                break;
            case QuestEventResultType.eCurseOfAtk:
                // Changes dmgAllBuff on the hero directly instead of going through addAttr and
                // AttrMaxEnhance; eBlessOfAtk adds to the same field.
                Hero.GetCurHero().dmgAllBuff -= valInt;
                break;
            case QuestEventResultType.eCurseOfLucky:
                addAttr.extAttr.mf -= valInt;
                Hero.GetCurHero().AttrMaxEnhance(addAttr, true);
                break;
            // Moves all four base stats by the same amount in a single AttrMaxEnhance call.
            case QuestEventResultType.eCurseOfAllAttr:
                addAttr.dex -= valInt;
                addAttr.intelligence -= valInt;
                addAttr.stamina -= valInt;
                addAttr.strength -= valInt;
                Hero.GetCurHero().AttrMaxEnhance(addAttr, true);
                break;
            case QuestEventResultType.eCurseOfSoul:
                // Negates the value so the same IncMaxLvl call that eBlessOfSoul uses lowers the
                // level: val 2 becomes -2.
                MagicBltUI.IncMaxLvl(-1 * valInt);
                break;
            case QuestEventResultType.eBlessOfAtk:
                Hero.GetCurHero().dmgAllBuff += valInt;
                break;
            case QuestEventResultType.eBlessOfHp:
                addAttr.hp += valInt;
                Hero.GetCurHero().AttrMaxEnhance(addAttr, true);
                break;
            case QuestEventResultType.eBlessOfMp:
                addAttr.magic += valInt;
                Hero.GetCurHero().AttrMaxEnhance(addAttr, true);
                break;
            case QuestEventResultType.eBlessOfExp:
                // Grants a fixed 100 experience whatever val holds.
                Hero.GetCurHero().AddExp(100);
                break;
            case QuestEventResultType.eBlessOfDex:
                addAttr.dex += valInt;
                Hero.GetCurHero().AttrMaxEnhance(addAttr, true);
                break;
            case QuestEventResultType.eBlessOfStrength:
                addAttr.strength += valInt;
                Hero.GetCurHero().AttrMaxEnhance(addAttr, true);
                break;
            case QuestEventResultType.eBlessOfStamina:
                addAttr.stamina += valInt;
                Hero.GetCurHero().AttrMaxEnhance(addAttr, true);
                BloodItem.SetBaseVal(addAttr.stamina * Hero.GetCurHero().GetStamina2Hp());
                break;
            case QuestEventResultType.eBlessOfIntelligence:
                addAttr.intelligence += valInt;
                Hero.GetCurHero().AttrMaxEnhance(addAttr, true);
                break;
            case QuestEventResultType.eBlessOfLucky:
                addAttr.extAttr.mf += valInt;
                Hero.GetCurHero().AttrMaxEnhance(addAttr, true);
                break;
            case QuestEventResultType.eBlessOfAllAttr:
                addAttr.dex += valInt;
                addAttr.intelligence += valInt;
                addAttr.stamina += valInt;
                addAttr.strength += valInt;
                Hero.GetCurHero().AttrMaxEnhance(addAttr, true);
                break;
            case QuestEventResultType.eBlessOfSoul:
                MagicBltUI.IncMaxLvl(valInt);
                break;
            case QuestEventResultType.eRestoreHp:
                // The restore and lose cases pass valInt through unchanged; their All variants
                // ignore it.
                Hero.GetCurHero().RestoreHp(valInt);
                break;
            case QuestEventResultType.eRestoreAllHp:
                Hero.GetCurHero().ForceRestoreAllHp();
                break;
            case QuestEventResultType.eLoseHp:
                GameData.SetHeroDieByEvent(null);
                Hero.GetCurHero().LoseHp((float)valInt);
                break;
            case QuestEventResultType.eLoseAllHp:
                GameData.SetHeroDieByEvent(null);
                Hero.GetCurHero().LoseAllHp();
                break;
            case QuestEventResultType.eRestoreMp:
                Hero.GetCurHero().RestoreMagic(valInt);
                break;
            case QuestEventResultType.eRestoreAllMp:
                Hero.GetCurHero().RestoreAllMagic();
                break;
            case QuestEventResultType.eLoseMp:
                Hero.GetCurHero().LoseMagic(valInt);
                break;
            case QuestEventResultType.eLoseAllMp:
                Hero.GetCurHero().LoseAllMagic();
                break;
            case QuestEventResultType.eRestoreSoul:
                MagicBltUI.IncreaseVal(valInt);
                break;
            case QuestEventResultType.eRestoreAllSoul:
                MagicBltUI.IncreaseValToMax();
                break;
            case QuestEventResultType.eLoseSoul:
                MagicBltUI.DecreaseVal(valInt);
                break;
            case QuestEventResultType.eLoseAllSoul:
                MagicBltUI.ResetMagicVal();
                break;
            case QuestEventResultType.eRestoreArmor:
                Hero.GetCurHero().RestoreAmor(valInt);
                break;
            case QuestEventResultType.eRestoreAllArmor:
                Hero.GetCurHero().RestoreAllArmor();
                break;
            case QuestEventResultType.eLoseArmor:
                Hero.GetCurHero().LoseArmor(valInt);
                break;
            case QuestEventResultType.eLoseAllArmor:
                // A rate of 1f removes the whole amount through the rate-based method; eLoseArmor
                // removes a flat valInt.
                Hero.GetCurHero().LoseArmorByRate(1f);
                break;
            case QuestEventResultType.eGiveRandomEquip:
                // valInt is the count passed to the pick-up and lose methods. Only the
                // random-pick-up overload is called without a quality.
                Hero.GetCurHero().RandomPickUpEquip(valInt);
                break;
            case QuestEventResultType.eLoseRandomEquip:
                // The random-loss case passes EquipQuality.eUnknow where the magic and rare cases
                // pass their own quality.
                Hero.GetCurHero().RandomLoseEquipments(EquipQuality.eUnknow, valInt);
                break;
            case QuestEventResultType.eGiveMagicEquip:
                Hero.GetCurHero().RandomPickUpEquip(EquipQuality.eMagic, valInt);
                break;
            case QuestEventResultType.eLoseMagicEquip:
                Hero.GetCurHero().RandomLoseEquipments(EquipQuality.eMagic, valInt);
                break;
            case QuestEventResultType.eGiveRareEquip:
                Hero.GetCurHero().RandomPickUpEquip(EquipQuality.eRare, valInt);
                break;
            case QuestEventResultType.eLoseRareEquip:
                Hero.GetCurHero().RandomLoseEquipments(EquipQuality.eRare, valInt);
                break;
            case QuestEventResultType.eLoseAllEquip:
                Hero.GetCurHero().LoseAllEquip();
                break;
            case QuestEventResultType.eGiveRandomProp:
                Hero.GetCurHero().RandomPickUpProp(valInt);
                break;
            case QuestEventResultType.eLoseRandomProp:
                Hero.GetCurHero().RandomLoseProp(valInt);
                break;
            case QuestEventResultType.eLoseAllProp:
                Hero.GetCurHero().LoseAllProp();
                break;
            case QuestEventResultType.eDebuffClear:
                // Calls the four static cleanup methods in turn; there is no condition on which
                // debuffs are active.
                CurseAffix.Cleaner();
                EtchAffix.Cleaner();
                WeakenAffix.Cleaner();
                MPosionSkill.ForceUninit();
                break;
            case QuestEventResultType.eLearnRandomSkill:
                Hero.GetCurHero().RandomLearnSkill(valInt, true);
                break;
            case QuestEventResultType.eLoseRandomSkill:
                Hero.GetCurHero().RandomLoseSkill(valInt);
                break;
            case QuestEventResultType.eLoseAllSkill:
                Hero.GetCurHero().LoseAllSkill();
                break;
            case QuestEventResultType.eDeposit:
                // A zero deposit skips payment, but the hero still enters the arena through the
                // current sub-scene entry.
                if(valInt != 0)
                {
                    ArenaScene.PayDeposit(valInt);
                }
                HelpBehavior.EntryArena(SubSceneEntry.curEntry);
                break;
            case QuestEventResultType.eLoseCoin:
                Hero.GetCurHero().PickUpCoin(-1 * valInt, true);
                break;
            case QuestEventResultType.eLoseCoinByRate:
                // Takes a share of the stored gold rounded down: 101 coins at val 0.5 gives 50.5
                // and floors to 50, which is then taken away as -50.
                int loseCoin = UnityEngine.Mathf.FloorToInt(GameData.userProperty.goldCoins * val);
                Hero.GetCurHero().PickUpCoin(-1 * loseCoin, true);
                break;
            case QuestEventResultType.eGiveCoin:
                Hero.GetCurHero().PickUpCoin(valInt, true);
                break;
            case QuestEventResultType.eGiveRandomRuneStone:
                RuneStoneManager.PickUpRandomRuneStone(valInt);
                // Each give-rune-stone case unlocks eACH49 after the pick-up; the lose cases
                // unlock nothing.
                Singleton2Mono<SteamWork>.GetInstance().UnlockAchievement(AchType.eACH49);
                break;
            case QuestEventResultType.eLoseRandomRuneStone:
                RuneStoneManager.DeleteRandomRuneStone(valInt);
                break;
            case QuestEventResultType.eGiveGoldRuneStone:
                RuneStoneManager.PickUpRandomRuneStone(SceneStarType.eGold, valInt);
                Singleton2Mono<SteamWork>.GetInstance().UnlockAchievement(AchType.eACH49);
                break;
            case QuestEventResultType.eLoseGoldRuneStone:
                RuneStoneManager.DeleteRandomRuneStone(SceneStarType.eGold, valInt);
                break;
            case QuestEventResultType.eGiveSilverRuneStone:
                RuneStoneManager.PickUpRandomRuneStone(SceneStarType.eSilver, valInt);
                Singleton2Mono<SteamWork>.GetInstance().UnlockAchievement(AchType.eACH49);
                break;
            case QuestEventResultType.eLoseSilverRuneStone:
                RuneStoneManager.DeleteRandomRuneStone(SceneStarType.eSilver, valInt);
                break;
            case QuestEventResultType.eGiveCopperRuneStone:
                RuneStoneManager.PickUpRandomRuneStone(SceneStarType.eCopper, valInt);
                Singleton2Mono<SteamWork>.GetInstance().UnlockAchievement(AchType.eACH49);
                break;
            case QuestEventResultType.eLoseCopperRuneStone:
                RuneStoneManager.DeleteRandomRuneStone(SceneStarType.eCopper, valInt);
                break;
            case QuestEventResultType.eChangeCopperRuneStone:
                // CheckRate(0.5f) decides which of the other two tiers the valInt copper stones
                // become; the silver and gold cases follow the same pattern.
                if (CommonUtils.CheckRate(0.5f))
                {
                    RuneStoneManager.ChangeRuneStone(SceneStarType.eCopper, SceneStarType.eSilver, valInt);
                }
                else
                {
                    RuneStoneManager.ChangeRuneStone(SceneStarType.eCopper, SceneStarType.eGold, valInt);
                }
                break;
            case QuestEventResultType.eChangeSilverRuneStone:
                if (CommonUtils.CheckRate(0.5f))
                {
                    RuneStoneManager.ChangeRuneStone(SceneStarType.eSilver, SceneStarType.eCopper, valInt);
                }
                else
                {
                    RuneStoneManager.ChangeRuneStone(SceneStarType.eSilver, SceneStarType.eGold, valInt);
                }
                break;
            case QuestEventResultType.eChangeGoldRuneStone:
                if (CommonUtils.CheckRate(0.5f))
                {
                    RuneStoneManager.ChangeRuneStone(SceneStarType.eGold, SceneStarType.eSilver, valInt);
                }
                else
                {
                    RuneStoneManager.ChangeRuneStone(SceneStarType.eGold, SceneStarType.eCopper, valInt);
                }
                break;
            case QuestEventResultType.eSatiGod:
                // valInt is cast to GodType and used as a key into GameData.godMap, so val has to
                // name a god that map holds.
                Hero.GetCurHero().Sati2God(GameData.godMap[(GodType)valInt], true);
                break;
            case QuestEventResultType.eBetrayalGod:
                // The god buff is removed from the hero first, and Betrayal runs only when a
                // current god exists. The WithOutDebuff case calls neither RemoveGodBuff nor
                // Betrayal.
                Hero.GetCurHero().RemoveGodBuff();
                if(GodAttribute.curGod != null)
                {
                    GodAttribute.curGod.Betrayal();
                }
                break;
            case QuestEventResultType.eBetrayalGodWithOutDebuff:
                if (GodAttribute.curGod != null)
                {
                    GodAttribute.curGod.BetrayalByNoDebuff();
                }
                break;
            case QuestEventResultType.eGiveRandomTattoo:
                if(GodAttribute.curGod != null)
                {
                    // Pledges the hero again to the current god; nothing happens when there is
                    // none.
                    Hero.GetCurHero().Sati2God(GodAttribute.curGod, true);
                }
                break;
            case QuestEventResultType.eLoseRandomTattoo:
                break;
            case QuestEventResultType.eDmgMagicBuff:
                Hero.GetCurHero().dmgMagBuff += valInt;
                break;
            case QuestEventResultType.eMarkAllMonster:
                // Collects the grids bound to monsters, or to traps in the next case, and hands
                // that list to HelpBehavior to show.
                HelpBehavior.GetInstance().ShowMonsters(GridWork.GetGridListByBindType(MaskGridBindType.eMonster));
                break;
            case QuestEventResultType.eMarkAllTrap:
                HelpBehavior.GetInstance().ShowTraps(GridWork.GetGridListByBindType(MaskGridBindType.eTrap));
                break;
            case QuestEventResultType.eGoNextLevel:
                // Moves to the level right after the one GameData reports now.
                DiabloScene.GotoLevel(GameData.GetCurrentLevel() + 1, null);
                break;
            case QuestEventResultType.eUpgrade:
                Hero.GetCurHero().ForceLevelUpgrade();
                break;
            case QuestEventResultType.eBeAttacked:
                // valInt is the hit amount; the two flags are passed as fixed values.
                Hero.GetCurHero().BeForcePhysicalAttacked(valInt, false, true);
                break;
            case QuestEventResultType.eLeaveSubScene:
                // curScene is read on both sides of ChangeScene, so the first call hides the scene
                // being left and the second shows the one ChangeScene made current. The entry's
                // sprite is then set to sheet index 1.
                GameData.curScene.SetActive(false);
                GameData.ChangeScene(SceneType.eMain);
                GameData.curScene.SetActive(true);
                SubSceneEntry.curEntry.spriteAni.PlayAtSheetIndex(1, false);
                break;
            case QuestEventResultType.eNothingHappened:
                // Keeps a running count in PlayerPrefs, so it persists across sessions; the first
                // time, the key is absent, reads as 0 and is stored as 1.
                int happnedCounts = UnityEngine.PlayerPrefs.GetInt("NothingHappenedCounts", 0);
                happnedCounts++;
                UnityEngine.PlayerPrefs.SetInt("NothingHappenedCounts", happnedCounts);
                break;
            case QuestEventResultType.eBanRemoteAttack:
                // val carries a MonsterType value cast from the integer.
                Monster.BanRemoteMonsterAttack((MonsterType)valInt);
                break;
            case QuestEventResultType.eGiveRareOrMagicEquip:
                // When CheckRate(0.8f) passes, the hero gets magic equipment; otherwise rare.
                if (CommonUtils.CheckRate(0.8f))
                {
                    Hero.GetCurHero().RandomPickUpEquip(EquipQuality.eMagic, valInt);
                }
                else
                {
                    Hero.GetCurHero().RandomPickUpEquip(EquipQuality.eRare, valInt);
                }
                break;
            case QuestEventResultType.eGameOver:
                // Clears the tooltip list, flags both backpack shop panels for refresh, then shows
                // the poem.
                CommonTooltipPanelBase.ClearList();
                BackpackEquipShopPanel.SetRefresh(true);
                BackpackPropShopPanel.SetRefresh(true);
                CommonTooltip.Instance.ShowPoem(true);
                break;
        }
    }

    /// <summary>
    /// Table-based counterpart to DoneByType. Only ePlusForever is handled; any other type returns
    /// without effect.
    /// </summary>
    public static void DoneByTable(QuestEventResultType type, Language.Lua.LuaTable tbl)
    {
        switch (type)
        {
            case QuestEventResultType.ePlusForever:
                PlusForever(tbl);
                break;
        }
    }

    /// <summary>
    /// Each key of the outer table names a hero type, and its value is a table of attribute bonuses
    /// for that hero.
    /// </summary>
    protected static void PlusForever(Language.Lua.LuaTable tbl)
    {
        if (tbl == null) return;
        foreach(Language.Lua.LuaValue key in tbl.Keys)
        {
            // Enum.Parse throws an ArgumentException when a key is not a HeroType member name. A
            // key "HeroNull" does parse, but PlusHeroAttr then returns at once.
            HeroType type = (HeroType)System.Enum.Parse(typeof(HeroType), key.ToString());
            Result result = new Result(tbl.GetValue(key));
            // Entries whose value is not a table are skipped silently.
            if (result.IsTable)
            {
                PlusHeroAttr(type, (Language.Lua.LuaTable)result.luaValue);
            }
        }
    }

    /// <summary>
    /// Adds the bonuses onto the stored plus record for one hero type and saves it, so repeated
    /// calls accumulate.
    /// </summary>
    protected static void PlusHeroAttr(HeroType type, Language.Lua.LuaTable tbl)
    {
        // 这里加属性，暂时用副职业的封装来实现
        if (HeroType.HeroNull == type || tbl == null) return;
        HeroAttrClonePlus plus = HeroAttrClonePlus.GetPlusByHeroType(type);
        if (null == plus) return;
        foreach (Language.Lua.LuaValue key in tbl.Keys)
        {
            // Each value is read through Result.AsInt and cast to int before it is added.
            int val = (int)new Result(tbl.GetValue(key)).AsInt;
            // Keys are matched as exact strings; any other key is ignored. For example, {eHp = 10,
            // eDex = 2} adds 10 to hp and 2 to dex.
            switch (key.ToString())
            {
                case "eHp":
                    plus.hp += val;
                    break;
                case "eMp":
                    plus.magic += val;
                    break;
                case "eStrength":
                    plus.strength += val;
                    break;
                case "eDex":
                    plus.dex += val;
                    break;
                case "eIntelligence":
                    plus.intelligence += val;
                    break;
                case "eStamina":
                    plus.stamina += val;
                    break;
            }
        }
        // Saved once, after every key has been applied, rather than once per attribute.
        plus.UpdateDataToDb(null, null);
    }
}
