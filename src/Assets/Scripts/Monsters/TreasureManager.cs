/*
 * Fills treasure boxes from treasure classes. SearchTC flattens a TC and its sub-TCs into
 * candidate base equipment ids and makes one drop roll. On success it clones a chosen base item,
 * rolls its affixes and records the id; otherwise a second roll may give coins. dropedList is
 * shared with GetRandomEquipListByQuality, so picks prefer ids not yet dropped until
 * ClearDropedList empties it.
 */
using System.Collections.Generic;
using UnityEngine;

// 掉落：按怪物的 TC（宝藏类）决定宝箱里的装备、金币和代币
public class TreasureManager
{
    // 怪物掉装备的基础概率（精英/首领必掉），受英雄 MF 加成
    public static float equipDropRate = 0.2f;

    // 本关已掉落的装备 id，同一关内不重复掉落
    protected static List<int> dropedList = new List<int>();

    public static void SearchTC(MonsterBase monster, int tcId, TreasureBoxAttr attr)
    {
        attr.tokenCoins = monster.tokenCoins;

        List<int> equipIds = new List<int>();
        CollectTcEquips(tcId, equipIds);
        Hero hero = Hero.GetCurHero();
        // Advance boxes always pass; others scale the base rate by hero MF, e.g. 0.2 × (1 +
        // 50/100) = 0.3 at MF 50, or 0.2 with no hero.
        float rate = attr.isAdvanceBox ? 1f : equipDropRate * (1f + (hero != null ? hero.MF : 0) / 100f);
        // If there are no candidates or the roll fails, a propDropRate roll may set coins to 1–3
        // plus the current level, e.g. 6–8 on level 5.
        if (equipIds.Count > 0 && CommonUtils.CheckRate(rate))
        {
            int id = PickId(equipIds);
            attr.equipList.Add(RollAffixes((EquipAttribute)GameData.equipBaseMap[id].DeepClone()));
            dropedList.Add(id);
        }
        else if (CommonUtils.CheckRate(GameMacro.propDropRate))
        {
            // 没有装备时掉落与楼层相关的金币
            attr.coinNum = Random.Range(1, 4) + GameData.GetCurrentLevel();
        }
    }

    protected static void CollectTcEquips(int tcId, List<int> equipIds)
    {
        TreasureClassAttribute tcAttr = TreasureClassAttribute.GetTcById(tcId);
        if (tcAttr == null)
        {
            return;
        }
        foreach (TCItem item in tcAttr.itemList)
        {
            if (item.itemType == TcItemType.eEquip)
            {
                if (GameData.equipBaseMap.ContainsKey(item.itemId))
                {
                    equipIds.Add(item.itemId);
                }
            }
            else if (item.itemType == TcItemType.eSubTc)
            {
                // Sub-TCs add into the same list, so an id reachable twice appears twice and is
                // twice as likely to be picked.
                CollectTcEquips(item.itemId, equipIds);
            }
        }
    }

    // 优先选本关还没掉过的装备
    protected static int PickId(List<int> ids)
    {
        // If every id has already dropped, the full list is used again, so a non-empty list always
        // yields an id. Example: ids [3,5] with [3] dropped gives 5.
        List<int> fresh = ids.FindAll(id => !dropedList.Contains(id));
        List<int> pool = fresh.Count > 0 ? fresh : ids;
        return pool[Random.Range(0, pool.Count)];
    }

    public static List<EquipAttribute> GetRandomEquipListByQuality(EquipQuality quality, int num)
    {
        List<int> ids = new List<int>();
        foreach (EquipAttribute equip in GameData.equipBaseMap.Values)
        {
            if (equip.quality == quality)
            {
                ids.Add(equip.id);
            }
        }
        List<EquipAttribute> result = new List<EquipAttribute>();
        for (int i = 0; i < num && ids.Count > 0; i++)
        {
            int id = PickId(ids);
            result.Add(RollAffixes((EquipAttribute)GameData.equipBaseMap[id].DeepClone()));
            dropedList.Add(id);
        }
        return result;
    }

    // 魔法装备：一个前缀和/或一个后缀；稀有装备：各 1-2 个，外加稀有名
    protected static EquipAttribute RollAffixes(EquipAttribute equip)
    {
        if (equip.quality != EquipQuality.eMagic && equip.quality != EquipQuality.eRare)
        {
            return equip;
        }
        List<EquipPrefixAttribute> prefixes = EquipDatabase.GetEquipPrefixByLevel(equip.qualityLevel, equip);
        List<EquipSuffixAttribute> suffixes = EquipDatabase.GetEquipSuffixByLevel(equip.qualityLevel, equip);
        // Magic items: both 0 gives a prefix only, 1 a suffix only, 2 both. Rare items get 1 or 2
        // of each, since Random.Range(1, 3) excludes 3.
        int both = Random.Range(0, 3);
        int prefixNum = equip.quality == EquipQuality.eRare ? Random.Range(1, 3) : (both != 1 ? 1 : 0);
        int suffixNum = equip.quality == EquipQuality.eRare ? Random.Range(1, 3) : (both != 0 ? 1 : 0);
        for (int i = 0; i < prefixNum && prefixes.Count > 0; i++)
        {
            EquipPrefixAttribute prefix = prefixes[Random.Range(0, prefixes.Count)];
            // Removing the pick stops the same affix from being added twice; with too few
            // candidates the item simply gets fewer affixes.
            prefixes.Remove(prefix);
            prefix.minVal = prefix.maxVal = RollValue(prefix.minVal, prefix.maxVal);
            equip.prefixList.Add(prefix);
            equip.magicPrefixId = prefix.id;
        }
        for (int i = 0; i < suffixNum && suffixes.Count > 0; i++)
        {
            EquipSuffixAttribute suffix = suffixes[Random.Range(0, suffixes.Count)];
            suffixes.Remove(suffix);
            suffix.minVal = suffix.maxVal = RollValue(suffix.minVal, suffix.maxVal);
            equip.suffixList.Add(suffix);
            equip.magicSuffixId = suffix.id;
        }
        if (equip.quality == EquipQuality.eRare)
        {
            equip.rareAffixId = RareEquipPrefixNameAttribute.GetRareEquipPrefixName(1)[0].id;
            equip.rareEquipNameId = RareEquipNameAttribute.GetRareEquipNameByType(equip.subType, 1)[0].id;
        }
        equip.InitEquipInfo();
        return equip;
    }

    // 整数值的词缀取整数（力量、护甲…），比例值取小数
    protected static float RollValue(float min, float max)
    {
        // A max of 1 or more rolls a whole number with the max included, e.g. (3, 7) gives 3–7;
        // smaller ranges roll a float.
        return max >= 1f ? Random.Range((int)min, (int)max + 1) : Random.Range(min, max);
    }

    public static void ClearDropedList()
    {
        dropedList.Clear();
    }
}
