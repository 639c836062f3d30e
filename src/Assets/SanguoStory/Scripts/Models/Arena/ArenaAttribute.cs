/*
 * Loads an arena's configuration from arena_templete by floor index, then attaches the arena's
 * monster list from the monster group table.
 */
using UnityEngine; 
using System.Collections.Generic; 
using System; 

[Serializable]
[DBTableAttr("arena_templete")]
public class ArenaAttribute : SceneBaseAttribute<ArenaAttribute>
{
    [DBFieldAttr( "max_common_monster" )]
    public int maxCommonMonster;
    [DBFieldAttr( "max_elite_monster" )]
    public int maxEliteMonster;
    [DBFieldAttr( "deposit" )]
    public int deposit;
    [DBFieldAttr( "name" )]
    public string name = "arena";
    [DBFieldAttr( "name_en" )]
    public string nameEn = "arena";        
    /// <summary>
    /// Not mapped to a column; only GetArenaAttrByLvl fills it.
    /// </summary>
    public List<MonsterAttrClone> monsterList;

    /// <summary>
    /// Returns null when no row matches. When several rows match, only the first is used, and its
    /// monsterList is filled using that row's id.
    /// </summary>
    public static ArenaAttribute GetArenaAttrByLvl(int curLvl)
    {        
        List<TripleItem> conditionList = new List<TripleItem>();
        conditionList.Add(new TripleItem("floor_index", "=", curLvl.ToString()));
        List<ArenaAttribute> tempAttrs = DbObjectBase<ArenaAttribute>.GetDataFromDb(conditionList);
        if (!CommonUtils.IsListValid(tempAttrs))
        {
            return null;
        }
        tempAttrs[0].monsterList = ArenaMonsterGroupAttribute.GetMonsterListByArenaId(tempAttrs[0].id);
        return tempAttrs[0];
    }
}
