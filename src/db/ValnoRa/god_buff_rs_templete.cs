/*
 * One rune-stone requirement of a god buff, given as a star main type, a sub type and a count.
 * GodBuffAttribute loads these into rsList, and CheckIsCanUpgrade compares them with the owned
 * stars.
 */
using System.Collections.Generic;

[DBTableAttr("god_buff_rs_templete")]
public class GodBuffRSAttribute : DbObjectBase<GodBuffRSAttribute>
{
    public GodBuffRSAttribute()
    {
    }
    [DBFieldAttr("id")]
    public int id;

    [DBFieldAttr("god_id")]
    public int godId;

    [DBFieldAttr("main_type")]
    public SceneStarType mainType;

    [DBFieldAttr("sub_type")]
    public SceneStarSubType subType;

    /// <summary>
    /// Defaults to 1 when the column gives no other value.
    /// </summary>
    [DBFieldAttr("require_num")]
    public int requireNum = 1;

    public static List<GodBuffRSAttribute> GetByGodBuffId(int godBuffId)
    {
        List<TripleItem> cond = new List<TripleItem>();
        cond.Add(new TripleItem("god_buff_id", "=", godBuffId.ToString()));
        return GetDataFromDb(cond);
    }
}
