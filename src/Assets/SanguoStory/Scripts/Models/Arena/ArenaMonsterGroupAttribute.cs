/*
 * Links arenas to monsters through arena_monster_templete, with one row for each pairing of an
 * arena and a monster.
 */
using UnityEngine; 
using System.Collections.Generic; 
using System; 

[Serializable]
[DBTableAttr("arena_monster_templete")]
public class ArenaMonsterGroupAttribute : DbObjectBase<ArenaMonsterGroupAttribute>
{
    [DBFieldAttr( "id" )]
    public int id;
    [DBFieldAttr( "arena_id" )]
    public int arenaId;
    [DBFieldAttr( "monster_id" )]
    public int monsterId;

    /// <summary>
    /// Returns null when the query returns null. Otherwise it returns one clone per row whose
    /// monster id resolves and skips ids that resolve to null, so the list can be shorter than the
    /// rows or empty. A monster id listed twice appears twice.
    /// </summary>
    public static List<MonsterAttrClone> GetMonsterListByArenaId(int arenaId)
    {
        List<TripleItem> conditionList = new List<TripleItem>();
        conditionList.Add(new TripleItem("arena_id", "=", arenaId.ToString()));
        List<ArenaMonsterGroupAttribute> tempAttrs = DbObjectBase<ArenaMonsterGroupAttribute>.GetDataFromDb(conditionList);
        if (tempAttrs != null)
        {
            List<MonsterAttrClone> monsterList = new List<MonsterAttrClone>();
            foreach (ArenaMonsterGroupAttribute temp in tempAttrs)
            {
                MonsterAttrClone clone = MonsterAttrClone.GetMonsterById(temp.monsterId);
                if (clone != null)
                {
                    monsterList.Add(clone);
                }
            }
            return monsterList;
        }
        return null;
    }
}
