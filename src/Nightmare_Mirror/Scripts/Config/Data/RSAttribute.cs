/*
 * Maps one row of rs_templete to four drop weights (copper, silver, gold and no drop), and looks a
 * row up by id.
 */
using System.Collections.Generic;

/// <summary>
/// rs 基础配置
/// </summary>
[DBTableAttr("rs_templete")]
public class RSAttribute : DbObjectBase<RSAttribute>
{
    /// <summary>
    /// id
    /// </summary>
    [DBFieldAttr("id")]
    public int id;

    /// <summary>
    /// 掉落铜币几率
    /// </summary>
    [DBFieldAttr("rs_copper_drop_base")]
    public int rsCopperDropBase;

    /// <summary>
    /// 掉落银币几率
    /// </summary>
    [DBFieldAttr("rs_sliver_drop_base")]
    public int rsSliverDropBase;

    /// <summary>
    /// 掉落金币几率
    /// </summary>
    [DBFieldAttr("rs_gold_drop_base")]
    public int rsGoldDropBase;

    /// <summary>
    /// 不掉落几率
    /// </summary>
    [DBFieldAttr("rs_nodrop_base")]
    public int rsNodropBase;

    public RSAttribute()
    {

    }

    /// <summary>
    /// Filters on id equal to the argument and returns the first matching row. It returns null when
    /// the query yields null or no rows. If several rows share the id, only the first one returned
    /// is used.
    /// </summary>
    public static RSAttribute GetById(int id)
    {
        List<RSAttribute> rst = null;
        List<TripleItem> fields = new List<TripleItem>();
        fields.Add(new TripleItem("id", DbConstants.SIGN_EQUAL, id.ToString()));
        rst = GetDataFromDb(fields);
        if (rst != null && rst.Count > 0)
        {
            return rst[0];
        }
        return null;
    }
}
