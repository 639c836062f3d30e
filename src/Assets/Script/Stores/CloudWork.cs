/*
 * Gathers player progress from the game database and Unity PlayerPrefs into one CloudData object,
 * converts it to and from JSON with Newtonsoft.Json, and writes it back into both stores.
 * SaveCloudData builds a full snapshot on a new object: it runs the database pass and then the
 * PlayerPrefs pass, which fill separate fields. SmallSaveCloudData and
 * SmallSaveCloudDataOfGameSave refresh only part of an existing snapshot.
 * UpdateConfigDataFromCloud and UpdateDBDataFromCloud write a snapshot back, to PlayerPrefs and to
 * the database. Every database pass begins a transaction on the shared connection, then commits
 * it, disposes it and closes the connection.
 */
using UnityEngine;
using System.Collections.Generic;
using Newtonsoft.Json;

/// <summary>
/// Json.NET serializes every public field. Most maps are keyed by a database row id and hold one
/// column of that row, so restoring only reaches rows that already exist locally.
/// </summary>
public class CloudData
{
    /// <summary>
    /// Filled from three PlayerPrefs kill-count keys, so it holds only eAdventurer, eWitch and
    /// eVampire. UpdateConfigDataFromCloud reads all three with the indexer, which throws
    /// KeyNotFoundException if a parsed snapshot lacks one of them.
    /// </summary>
    public Dictionary<HeroType, int> cgMap = new Dictionary<HeroType, int>();
    public int coins = 0;
    public List<UserCarryOverAttribute> userCarryOverList = new List<UserCarryOverAttribute>();
    public Dictionary<int, bool> godStateMap = new Dictionary<int, bool>();
    public Dictionary<int, bool> heroUnlockMap = new Dictionary<int, bool>();
    /// <summary>
    /// Maps event id to appearance count. Events with a count below 1 are never added.
    /// </summary>
    public Dictionary<int, int> onceEventMap = new Dictionary<int, int>();
    public List<UserStarsAttribute> starList = new List<UserStarsAttribute>();
    /// <summary>
    /// The default of 5 remains only when parsed JSON lacks this field, because the database pass
    /// always overwrites it.
    /// </summary>
    public int activeHeroId = 5;
    public List<MonsterBookAttribute> monsterBook = new List<MonsterBookAttribute>();
    public Dictionary<int, bool> hintBookMap = new Dictionary<int, bool>();
    public Dictionary<int, bool> carryOverGroupMap = new Dictionary<int, bool>();
    public List<HeroAttrClonePlus> heroPlusList = new List<HeroAttrClonePlus>();
    public List<BattleScoresAttribute> battleScoreList = new List<BattleScoresAttribute>();
    public Dictionary<int, bool> auxiliaryShowMap = new Dictionary<int, bool>();
    /// <summary>
    /// Maps prop id to the price read from its row, and is written back through UpdatePrice.
    /// </summary>
    public Dictionary<int, int> propPriceMap = new Dictionary<int, int>();
    public Dictionary<int, int> equipPriceMap = new Dictionary<int, int>();
    public Dictionary<int, bool> conquerStateMap = new Dictionary<int, bool>();

    // addon data
    public bool isFirstRun = false;
    public bool isTutorialComplete = false;
    public bool isPropShopUnlock = false;
    public bool isCarryOverUnlock = false;
    public bool isConquerUnlock = false;
    public bool isGamePaused = false;
    /// <summary>
    /// Filled from the PlayerPrefs key "diedLevel" and written back under the same key.
    /// </summary>
    public int lootLevel = 0;
    /// <summary>
    /// Null when the "HeroGift" pref is empty. The pref holds encrypted text, while the snapshot
    /// holds the parsed object.
    /// </summary>
    public HeroGiftInfo heroGift = null;
    /// <summary>
    /// Null when the "RSKStash" pref is empty. It is the only part that CheckDataValid inspects.
    /// </summary>
    public RSKStash rskStash = null;

    /// <summary>
    /// Gives the same output as ChangeToString, for callers that hold a CloudData reference.
    /// </summary>
    public static string ChangeToJsonString(CloudData data)
    {
        return JsonConvert.SerializeObject(data);
    }

    /// <summary>
    /// Returns null for null or empty input. Malformed JSON makes Json.NET throw, so the caller
    /// must catch, as InitCloudData does.
    /// </summary>
    public static CloudData ParseToObject(string dataStr)
    {
        if (dataStr == null || dataStr == string.Empty)
        {
            return null;
        }
        return JsonConvert.DeserializeObject(dataStr, typeof(CloudData)) as CloudData;
    }

    public string ChangeToString()
    {
        return JsonConvert.SerializeObject(this);
    }

    /// <summary>
    /// Same as a full snapshot. A first save file is built this way.
    /// </summary>
    public static CloudData InitData()
    {
        return SaveCloudData();
    }

    /// <summary>
    /// The database pass and the prefs pass write separate fields, so the result does not depend on
    /// their order.
    /// </summary>
    public static CloudData SaveCloudData()
    {
        CloudData data = new CloudData();
        data = SaveCloudDataOfDBData(data);
        data = SaveCloudDataOfConfigData(data);
        return data;
    }

    // DB save
    public static CloudData SaveCloudDataOfDBData(CloudData data = null)
    {
        // Maps are filled with Add, so an object passed in that already holds any of the ids makes
        // Add throw ArgumentException. SaveCloudData always passes a new object.
        if (data == null)
        {
            data = new CloudData();
        }
        // If any read below throws, the commit and close are skipped. The catch blocks in
        // SteamWork close the connection in that case.
        var transaction = DbManagerEx.GetInstance().dbConnection.BeginTransaction();
        UserPropertyAttribute userProperty = UserPropertyAttribute.GetUserProperty("jalravik_001");
        data.coins = userProperty.goldCoins;
        data.activeHeroId = UserActiveHeroAttribute.GetUserActiveHeroId("jalravik_001");
        // Each list is replaced whole by every row of its table.
        data.starList = DbObjectBase<UserStarsAttribute>.GetAllDataFromDb();
        data.heroPlusList = DbObjectBase<HeroAttrClonePlus>.GetAllDataFromDb();
        data.monsterBook = DbObjectBase<MonsterBookAttribute>.GetAllDataFromDb();
        data.userCarryOverList = DbObjectBase<UserCarryOverAttribute>.GetAllDataFromDb();
        data.battleScoreList = DbObjectBase<BattleScoresAttribute>.GetAllDataFromDb();
        List<GodAttribute> godList = DbObjectBase<GodAttribute>.GetAllDataFromDb();
        // Each map is filled only when this list check passes. Otherwise the map stays empty.
        if (CommonUtils.IsListValid(godList))
        {
            foreach (var god in godList)
            {
                data.godStateMap.Add(god.id, god.isUnlock);
            }
        }
        List<CarryOverGroupAttribute> carryOverList = DbObjectBase<CarryOverGroupAttribute>.GetAllDataFromDb();
        if (CommonUtils.IsListValid(carryOverList))
        {
            foreach (var carryOver in carryOverList)
            {
                data.carryOverGroupMap.Add(carryOver.id, carryOver.isUnlock);
            }
        }
        List<HintAttribute> hintList = DbObjectBase<HintAttribute>.GetAllDataFromDb();
        if (CommonUtils.IsListValid(hintList))
        {
            foreach (var hint in hintList)
            {
                data.hintBookMap.Add(hint.id, hint.isShowed);
            }
        }
        List<AuxiliaryAttribute> auxiliaryList = DbObjectBase<AuxiliaryAttribute>.GetAllDataFromDb();
        if (CommonUtils.IsListValid(auxiliaryList))
        {
            foreach (var auxiliary in auxiliaryList)
            {
                data.auxiliaryShowMap.Add(auxiliary.id, auxiliary.isShowed);
            }
        }
        List<PropAttribute> propList = DbObjectBase<PropAttribute>.GetAllDataFromDb();
        if (CommonUtils.IsListValid(propList))
        {
            foreach (var prop in propList)
            {
                data.propPriceMap.Add(prop.id, prop.price);
            }
        }
        List<EquipBaseAttribute> equipList = DbObjectBase<EquipBaseAttribute>.GetAllDataFromDb();
        if (CommonUtils.IsListValid(equipList))
        {
            foreach (var equip in equipList)
            {
                data.equipPriceMap.Add(equip.id, equip.price);
            }
        }
        List<HeroAttrClone> heroAttrCloneList = DbObjectBase<HeroAttrClone>.GetAllDataFromDb();
        if (CommonUtils.IsListValid(heroAttrCloneList))
        {
            foreach (var heroAttrClone in heroAttrCloneList)
            {
                data.heroUnlockMap.Add(heroAttrClone.id, heroAttrClone.isUnlock);
            }
        }
        List<EventAttribute> eventList = DbObjectBase<EventAttribute>.GetAllDataFromDb();
        if (CommonUtils.IsListValid(eventList))
        {
            foreach (var eventItem in eventList)
            {
                // A count of 0 is skipped and a count of 2 is stored as 2. So a restore never
                // resets an event's count back to 0.
                if (eventItem.isAppearedOnce >= 1)
                {
                    data.onceEventMap.Add(eventItem.id, eventItem.isAppearedOnce);
                }
            }
        }
        List<ConquerAttribute> conquerList = DbObjectBase<ConquerAttribute>.GetAllDataFromDb();
        if (CommonUtils.IsListValid(conquerList))
        {
            foreach (var conquer in conquerList)
            {
                data.conquerStateMap.Add(conquer.id, conquer.isUnlock);
            }
        }
        // All reads run before the commit. The connection is closed afterwards, so each call
        // leaves it closed.
        transaction.Commit();
        transaction.Dispose();
        DbManagerEx.CloseDBConnection();
        return data;
    }

    // prefs save
    public static CloudData SaveCloudDataOfConfigData(CloudData data = null)
    {
        if (data == null)
        {
            data = new CloudData();
        }
        // Indexer assignment adds or overwrites a key, so calling this again on the same object
        // does not throw.
        data.cgMap[HeroType.eAdventurer] = PlayerPrefs.GetInt("AdKilledCounts", 0);
        data.cgMap[HeroType.eWitch] = PlayerPrefs.GetInt("WiKilledCounts", 0);
        data.cgMap[HeroType.eVampire] = PlayerPrefs.GetInt("WaKilledCounts", 0);
        string strHeroGift = PlayerPrefs.GetString("HeroGift", string.Empty);
        // A missing or empty pref gives null. Otherwise the text is decrypted and then parsed.
        if(strHeroGift.Length > 0)
        {
            data.heroGift = HeroGiftInfo.ParseToObject(CommonUtils.DecryptData(strHeroGift));
        }
        else
        {
            data.heroGift = null;
        }
        string strRSKStash = PlayerPrefs.GetString("RSKStash", string.Empty);
        if (strRSKStash.Length > 0)
        {
            data.rskStash = RSKStash.ParseToObject(CommonUtils.DecryptData(strRSKStash));
        }
        else
        {
            data.rskStash = null;
        }
        // Only a stored 1 counts as paused. A missing key gives 0, which is false.
        data.isGamePaused = PlayerPrefs.GetInt("GamePause", 0) == 1 ? true : false;
        data.lootLevel = PlayerPrefs.GetInt("diedLevel", 0);
        data.isFirstRun = GameData.hasCartoonShowed;
        // The default is 1, so a missing key reads as true. UpdateConfigDataFromCloud writes 1 or
        // 0 back under the same three keys.
        data.isCarryOverUnlock = PlayerPrefs.GetInt("carry_over_shop_lock", 1) == 1 ? true : false;
        data.isPropShopUnlock = PlayerPrefs.GetInt("prop_shop_lock", 1) == 1 ? true : false;
        data.isConquerUnlock = PlayerPrefs.GetInt("equip_shop_lock", 1) == 1 ? true : false;
        data.isTutorialComplete = GameData.hasTutorialForceShowed;
        return data;
    }

    /// <summary>
    /// Null input yields a full snapshot. Otherwise it refreshes only coins, stars, the god, hero,
    /// event and conquer maps, cgMap and heroGift. activeHeroId, the other lists and maps, rskStash
    /// and the flags keep their earlier values.
    /// </summary>
    public static CloudData SmallSaveCloudData(CloudData data)
    {
        if (data == null)
        {
            data = SaveCloudData();
            return data;
        }
        var transaction = DbManagerEx.GetInstance().dbConnection.BeginTransaction();
        UserPropertyAttribute userProperty = UserPropertyAttribute.GetUserProperty("jalravik_001");
        data.coins = userProperty.goldCoins;
        data.starList = DbObjectBase<UserStarsAttribute>.GetAllDataFromDb();
        List<GodAttribute> godList = DbObjectBase<GodAttribute>.GetAllDataFromDb();
        if (CommonUtils.IsListValid(godList))
        {
            foreach (var god in godList)
            {
                // The maps already hold entries here, so each one is updated or added rather than
                // added with Add. Ids no longer in the database stay in the map.
                if (!data.godStateMap.ContainsKey(god.id))
                {
                    data.godStateMap.Add(god.id, god.isUnlock);
                }
                else
                {
                    data.godStateMap[god.id] = god.isUnlock;
                }
            }
        }
        List<HeroAttrClone> heroAttrCloneList = DbObjectBase<HeroAttrClone>.GetAllDataFromDb();
        if (CommonUtils.IsListValid(heroAttrCloneList))
        {
            foreach (var heroAttrClone in heroAttrCloneList)
            {
                if (!data.heroUnlockMap.ContainsKey(heroAttrClone.id))
                {
                    data.heroUnlockMap.Add(heroAttrClone.id, heroAttrClone.isUnlock);
                }
                else
                {
                    data.heroUnlockMap[heroAttrClone.id] = heroAttrClone.isUnlock;
                }
            }
        }
        List<EventAttribute> eventList = DbObjectBase<EventAttribute>.GetAllDataFromDb();
        if (CommonUtils.IsListValid(eventList))
        {
            foreach (var eventItem in eventList)
            {
                // An event with count 0 leaves any earlier entry for its id untouched.
                if (eventItem.isAppearedOnce >= 1)
                {
                    if (!data.onceEventMap.ContainsKey(eventItem.id))
                    {
                        data.onceEventMap.Add(eventItem.id, eventItem.isAppearedOnce);
                    }
                    else
                    {
                        data.onceEventMap[eventItem.id] = eventItem.isAppearedOnce;
                    }
                }
            }
        }
        List<ConquerAttribute> conquerList = DbObjectBase<ConquerAttribute>.GetAllDataFromDb();
        if (CommonUtils.IsListValid(conquerList))
        {
            foreach (var conquer in conquerList)
            {
                if (!data.conquerStateMap.ContainsKey(conquer.id))
                {
                    data.conquerStateMap.Add(conquer.id, conquer.isUnlock);
                }
                else
                {
                    data.conquerStateMap[conquer.id] = conquer.isUnlock;
                }
            }
        }
        // The transaction is closed before the prefs reads below, because they do not use the
        // database.
        transaction.Commit();
        transaction.Dispose();
        DbManagerEx.CloseDBConnection();
        // configs
        data.cgMap[HeroType.eAdventurer] = PlayerPrefs.GetInt("AdKilledCounts", 0);
        data.cgMap[HeroType.eWitch] = PlayerPrefs.GetInt("WiKilledCounts", 0);
        data.cgMap[HeroType.eVampire] = PlayerPrefs.GetInt("WaKilledCounts", 0);
        string strHeroGift = PlayerPrefs.GetString("HeroGift", string.Empty);
        if (strHeroGift.Length > 0)
        {
            data.heroGift = HeroGiftInfo.ParseToObject(CommonUtils.DecryptData(strHeroGift));
        }
        else
        {
            data.heroGift = null;
        }
        return data;
    }

    /// <summary>
    /// The stash argument is applied only to an existing snapshot. With null data a full snapshot
    /// is built, its stash comes from the "RSKStash" pref, and the argument is not used.
    /// </summary>
    public static CloudData SmallSaveCloudDataOfGameSave(CloudData data, RSKStash stash)
    {
        if (data == null)
        {
            data = SaveCloudData();
            return data;
        }
        data.rskStash = stash;
        // Marking the snapshot paused makes a later UpdateConfigDataFromCloud store GamePause as
        // 1.
        data.isGamePaused = true;
        return data;
    }

    /// <summary>
    /// Reverses SaveCloudDataOfConfigData. Each bool is written as 1 or 0, so reading the same keys
    /// afterwards gives back the same values.
    /// </summary>
    public void UpdateConfigDataFromCloud()
    {
        PlayerPrefs.SetInt("AdKilledCounts", this.cgMap[HeroType.eAdventurer]);
        PlayerPrefs.SetInt("WiKilledCounts", this.cgMap[HeroType.eWitch]);
        PlayerPrefs.SetInt("WaKilledCounts", this.cgMap[HeroType.eVampire]);
        PlayerPrefs.SetInt("GamePause", this.isGamePaused == true ? 1 : 0);
        PlayerPrefs.SetInt("diedLevel", this.lootLevel);
        PlayerPrefs.SetInt("carry_over_shop_lock", this.isCarryOverUnlock == true ? 1 : 0);
        PlayerPrefs.SetInt("prop_shop_lock", this.isPropShopUnlock == true ? 1 : 0);
        PlayerPrefs.SetInt("equip_shop_lock", this.isConquerUnlock == true ? 1 : 0);
        // The gift is encrypted with the same CommonUtils pair whose decryption is used when
        // reading. A null gift passes null to SetString.
        PlayerPrefs.SetString("HeroGift", this.heroGift != null ? CommonUtils.EncryptData(this.heroGift.ChangeToString()) : null);
        PlayerPrefs.SetString("RSKStash", this.rskStash != null ? CommonUtils.EncryptData(this.rskStash.ChangeToString()) : null);
        // These GameData values are the ones the config pass reads into isFirstRun and
        // isTutorialComplete.
        GameData.hasCartoonShowed = this.isFirstRun;
        GameData.hasTutorialForceShowed = this.isTutorialComplete;
    }

    /// <summary>
    /// Writes the whole snapshot into the database inside one transaction. For the maps, it looks
    /// up each id and skips ids with no matching row. For monsterBook and battleScoreList, it
    /// updates each entry and inserts it when the update reports false.
    /// </summary>
    public void UpdateDBDataFromCloud()
    {
        // Runs before the transaction is opened.
        PlatformWork.CreateFileByCheck();
        var transaction = DbManagerEx.GetInstance().dbConnection.BeginTransaction();
        UserPropertyAttribute userProperty = UserPropertyAttribute.GetUserProperty("jalravik_001");
        userProperty.goldCoins = this.coins;
        userProperty.UpdateDataToDb(null, null);
        UserActiveHeroAttribute.UpdateUserActiveHero("jalravik_001", this.activeHeroId);
        if (CommonUtils.IsListValid(this.starList))
        {
            foreach (var starInfo in this.starList)
            {
                starInfo.UpdateData();
            }
        }
        // These hold the highest level among unlocked carry-over groups with mainId 1 and with
        // mainId 2. Example: unlocked mainId 1 groups at levels 2 and 3 give driedHpGiven 3.
        // Locked groups do not count.
        int driedHpGiven = 0;
        int driedMpGiven = 0;
        foreach (var carryOverId in this.carryOverGroupMap.Keys)
        {
            var carryOverInfo = DbObjectBase<CarryOverGroupAttribute>.GetDataById(carryOverId) as CarryOverGroupAttribute;
            if(carryOverInfo != null)
            {
                // The stored state is applied as it is, including false.
                carryOverInfo.Change2Unlock(this.carryOverGroupMap[carryOverId]);
                if (this.carryOverGroupMap[carryOverId])
                {
                    if (carryOverInfo.mainId == 1 && driedHpGiven < carryOverInfo.level)
                    {
                        driedHpGiven = carryOverInfo.level;
                    }
                    if (carryOverInfo.mainId == 2 && driedMpGiven < carryOverInfo.level)
                    {
                        driedMpGiven = carryOverInfo.level;
                    }
                }
            }
        }
        if(CommonUtils.IsListValid(this.heroPlusList))
        {
            foreach(var heroPlusInfo in this.heroPlusList)
            {
                // Only these seven hero types get the fill-in below. Other entries are written
                // unchanged.
                if(heroPlusInfo.heroType == HeroType.eDruid || heroPlusInfo.heroType == HeroType.ePaladin || heroPlusInfo.heroType == HeroType.eCook || heroPlusInfo.heroType == HeroType.eDragonMen || heroPlusInfo.heroType == HeroType.eSuccubus || heroPlusInfo.heroType == HeroType.eMorte || heroPlusInfo.heroType == HeroType.eCollector)
                {
                    if (heroPlusInfo.hp == 0 && driedHpGiven > 0)
                    {
                        // HP gets ten times the level and magic gets the level itself. Example: a
                        // level 3 on both gives hp 30 and magic 3. A stored value that is not zero
                        // is kept.
                        heroPlusInfo.hp = driedHpGiven * 10;
                    }
                    if (heroPlusInfo.magic == 0 && driedMpGiven > 0)
                    {
                        heroPlusInfo.magic = driedMpGiven;
                    }
                }
                // Each entry is written whether or not its type matched.
                heroPlusInfo.UpdateDataToDb(null, null);
            }
        }
        if (CommonUtils.IsListValid(this.monsterBook))
        {
            foreach (var monster in this.monsterBook)
            {
                // The entry is updated first and inserted only when the update returns false.
                if(!monster.UpdateDataToDb(null, null))
                {
                    monster.InsertDataToDb(null);
                }
            }
        }
        foreach (var hintId in this.hintBookMap.Keys)
        {
            // GetDataById returning null, or the as-cast failing, skips this id.
            var hintInfo = DbObjectBase<HintAttribute>.GetDataById(hintId) as HintAttribute;
            if (hintInfo != null)
            {
                hintInfo.UpdateShowState(this.hintBookMap[hintId]);
            }
        }
        if (CommonUtils.IsListValid(this.userCarryOverList))
        {
            foreach (var carryOverInfo in this.userCarryOverList)
            {
                carryOverInfo.UpdateData();
            }
        }
        if (CommonUtils.IsListValid(this.battleScoreList))
        {
            foreach (var scoreInfo in this.battleScoreList)
            {
                if (!scoreInfo.UpdateDataToDb(null, null))
                {
                    scoreInfo.InsertDataToDb(null);
                }
            }
        }
        foreach (var godId in this.godStateMap.Keys)
        {
            var godInfo = DbObjectBase<GodAttribute>.GetDataById(godId) as GodAttribute;
            if (godInfo != null)
            {
                godInfo.Change2Unlock(this.godStateMap[godId]);
            }
        }
        foreach (var heroId in this.heroUnlockMap.Keys)
        {
            var heroAttrClone = DbObjectBase<HeroAttrClone>.GetDataById(heroId) as HeroAttrClone;
            if (heroAttrClone != null)
            {
                heroAttrClone.Change2Unlock(this.heroUnlockMap[heroId]);
            }
        }
        foreach (var eventId in this.onceEventMap.Keys)
        {
            var eventInfo = DbObjectBase<EventAttribute>.GetDataById(eventId) as EventAttribute;
            if (eventInfo != null)
            {
                eventInfo.UpdateAppearCounts(this.onceEventMap[eventId]);
            }
        }
        foreach (var propPriceId in this.propPriceMap.Keys)
        {
            var propInfo = DbObjectBase<PropAttribute>.GetDataById(propPriceId) as PropAttribute;
            if (propInfo != null)
            {
                propInfo.UpdatePrice(this.propPriceMap[propPriceId]);
            }
        }
        foreach (var auxiliaryId in this.auxiliaryShowMap.Keys)
        {
            var auxiliaryInfo = DbObjectBase<AuxiliaryAttribute>.GetDataById(auxiliaryId) as AuxiliaryAttribute;
            if (auxiliaryInfo != null)
            {
                auxiliaryInfo.Change2Showed(this.auxiliaryShowMap[auxiliaryId]);
            }
        }
        foreach (var equipPriceId in this.equipPriceMap.Keys)
        {
            var equipInfo = DbObjectBase<EquipBaseAttribute>.GetDataById(equipPriceId) as EquipBaseAttribute;
            if (equipInfo != null)
            {
                // These four equipment ids always get price 0, whatever the snapshot holds.
                if (equipInfo.id == 1 || equipInfo.id == 61 || equipInfo.id == 43 || equipInfo.id == 9)
                {
                    equipInfo.UpdatePrice(0);
                }
                else
                {
                    equipInfo.UpdatePrice(this.equipPriceMap[equipPriceId]);
                }
            }
        }

        foreach (var conquerId in this.conquerStateMap.Keys)
        {
            var conquerInfo = DbObjectBase<ConquerAttribute>.GetDataById(conquerId) as ConquerAttribute;
            if (conquerInfo != null)
            {
                conquerInfo.Change2Unlock(this.conquerStateMap[conquerId]);
            }
            if (conquerInfo != null)
            {
                // After the stored state is applied, infinite and downthrow modes are unlocked
                // anyway when CheckGamePass is true. Only ids present in the map are reached, so a
                // mode missing from the map is not touched.
                if (conquerInfo.type == ConquerType.eInfiniteMode || conquerInfo.type == ConquerType.eDownthrowMode)
                {
                    if (CheckGamePass())
                    {
                        conquerInfo.Change2Unlock(true);
                    }
                }
            }
        }
        // Any exception before this point leaves the transaction uncommitted and the connection
        // open.
        transaction.Commit();
        transaction.Dispose();
        DbManagerEx.CloseDBConnection();
    }

    /// <summary>
    /// Returns true as soon as any kill count is above 0. Example: counts 0, 0 and 2 give true. All
    /// zeros or an empty map give false.
    /// </summary>
    public bool CheckGamePass()
    {
        foreach (var value in this.cgMap.Values)
        {
            if (value > 0)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Only rskStash is checked, and a null stash counts as valid. When this returns false,
    /// SteamWork's save methods write nothing.
    /// </summary>
    public bool CheckDataValid()
    {
        if(this.rskStash != null)
        {
            if (!this.rskStash.CheckDataValid())
            {
                Debug.Log("CloudData CheckDataValid false");
                return false;
            }
        }
        return true;
    }
}
