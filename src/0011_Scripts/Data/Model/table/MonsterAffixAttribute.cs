using UnityEngine;
using System.Reflection;
using System.Collections.Generic;

[System.Serializable]
public class MonsterAffixAttribute : AffixBaseAttribute
{
    public MonsterAffixType type;
    public string specialSpriteName = string.Empty;
}


/// <summary>
/// Binds affix templates to a monster per level type, one row per pair.
/// </summary>
[DBTableAttr("monster_affix")]
public class MonsterAffixBindTemplete:DbObjectBase<MonsterAffixBindTemplete>{
    [DBFieldAttr("id")]
    public int id;
    [DBFieldAttr("monster_id")]
    public int monsterId;
    [DBFieldAttr("affix_id")]
    public int affixId;
    [DBFieldAttr("level_type")]
    public MonsterLevelType levelType;

    public static List<MonsterAffixAttribute> GetAffixList(int monsterId, MonsterLevelType lvlType)
    {
        List<TripleItem> conditions = new List<TripleItem>();
        conditions.Add(new TripleItem("monster_id", "=", monsterId.ToString())); 
		conditions.Add(new TripleItem("level_type", "=", lvlType.ToString())); 
		List<MonsterAffixBindTemplete> listbindDB = GetDataFromDb(conditions);
        // Always a list; empty when nothing is bound.
        List<MonsterAffixAttribute> affixList = new List<MonsterAffixAttribute>();
        if(listbindDB!=null){
            foreach (MonsterAffixBindTemplete bd in listbindDB)
            {
                // Every bound affix_id must already be in GameData.monsterAffixMap. The list gets
                // a DeepClone of the entry instead of the map's instance.
                affixList.Add((MonsterAffixAttribute)GameData.monsterAffixMap[bd.affixId].DeepClone());
            }
        }

        return affixList;
    }
}

[System.Serializable]
[DBTableAttr("monster_affix_templete")]
public class MonsterAffixTemplete : DbObjectBase<MonsterAffixTemplete>
{
    [DBFieldAttr("id")]
    public int id;
    /// <summary>
    /// Holds a localization key until a loader below replaces it with its text.
    /// </summary>
    [DBFieldAttr("name")]
    public string affixName;
    [DBFieldAttr("detail")]
    public string affixDetail;
    [DBFieldAttr("type")]
    public MonsterAffixType type;
    [DBFieldAttr("effect_val")]
    public float effectVal;

    public void Set2AffixAttr(MonsterAffixAttribute affix)
    {
        // Fields come from the target's runtime type, static and non-public included, and
        // CommonUtils.IteratorFields fills affix from this row.
        FieldInfo[] attrs = affix.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public | BindingFlags.Static);
        CommonUtils.IteratorFields(attrs, null, affix, this);
    }
    /// <summary>
    /// Same conversion as GetAffixMap, returned as a list in row order.
    /// </summary>
    public static List<MonsterAffixAttribute> GetAllAffixList()
    {
        List<MonsterAffixTemplete> listAffixAttr = GetAllDataFromDb();
        List<MonsterAffixAttribute> listAffixDB = new List<MonsterAffixAttribute>();
        if(listAffixAttr!=null){
            foreach(MonsterAffixTemplete attr in listAffixAttr){
                //获取语言
                attr.affixName = GameData.localizationDBMap[attr.affixName];
                attr.affixDetail = GameData.localizationDBMap[attr.affixDetail];

                MonsterAffixAttribute bs = new MonsterAffixAttribute();
                attr.Set2AffixAttr(bs);
                // Affix values are fixed: effect_val 0.2 gives minVal and maxVal both 0.2. This is
                // set after the copy so it replaces whatever the copy put there.
                bs.maxVal=bs.minVal=attr.effectVal;
                listAffixDB.Add(bs);
            }
        }
        return listAffixDB;

    }
    public static Dictionary<int, MonsterAffixAttribute> GetAffixMap()
    {
        List<MonsterAffixTemplete> listAffixAttr = GetAllDataFromDb();
        Dictionary<int, MonsterAffixAttribute> affixMap= new Dictionary<int, MonsterAffixAttribute>();
        if(listAffixAttr!=null){
            foreach(MonsterAffixTemplete attr in listAffixAttr){
                //获取语言
                attr.affixName = GameData.localizationDBMap[attr.affixName];
                attr.affixDetail = GameData.localizationDBMap[attr.affixDetail];

                MonsterAffixAttribute bs = new MonsterAffixAttribute();
                attr.Set2AffixAttr(bs);
                bs.maxVal=bs.minVal=attr.effectVal;
                // Keyed by the id copied from the row. Dictionary.Add throws on a repeated id.
                affixMap.Add(bs.id,bs);
            }
        }
        return affixMap;
    }
    public static MonsterAffixAttribute GetAffixByType(MonsterAffixType type)
    {          
        List<TripleItem> conditions = new List<TripleItem>();
        // Matched by enum member name. Only the first row is used, and null comes back when none
        // match.
        conditions.Add(new TripleItem("type", "=", type.ToString()));
		List<MonsterAffixTemplete> listAffixAttr = GetDataFromDb(conditions);
        if(listAffixAttr!=null && listAffixAttr.Count>0){
            //获取语言
            listAffixAttr[0].affixName = GameData.localizationDBMap[listAffixAttr[0].affixName];
            listAffixAttr[0].affixDetail = GameData.localizationDBMap[listAffixAttr[0].affixDetail];

            MonsterAffixAttribute affix =new MonsterAffixAttribute();
            listAffixAttr[0].Set2AffixAttr(affix);
            affix.maxVal=affix.minVal=listAffixAttr[0].effectVal;
            return affix;
        }

        return null;
    }
}
