using System.Collections.Generic;

/// <summary>
/// 宝物组 (TC): one row per item; an item is an equipment id or another TC id.
/// </summary>
[DBTableAttr("treasure_class_templete")]
public class TreasureClassAttribute : DbObjectBase<TreasureClassAttribute>
{
    [DBFieldAttr("id")]
    public int id;

    [DBFieldAttr("tc_id")]
    public int tcId;

    [DBFieldAttr("item_type")]
    public TcItemType itemType;

    [DBFieldAttr("item_id")]
    public int itemId;

    public List<TCItem> itemList = new List<TCItem>();

    /// <summary>
    /// 取宝物组: null when the table has no row for it
    /// </summary>
    public static TreasureClassAttribute GetTcById(int tcId)
    {
        List<TreasureClassAttribute> list = GetDataFromDb(new List<TripleItem> { new TripleItem("tc_id", "=", tcId.ToString()) });
        if (!CommonUtils.IsListValid(list))
        {
            return null;
        }
        TreasureClassAttribute tc = list[0];
        foreach (TreasureClassAttribute row in list)
        {
            TCItem item = new TCItem();
            item.itemType = row.itemType;
            item.itemId = row.itemId;
            tc.itemList.Add(item);
        }
        return tc;
    }
}

public class TCItem
{
    public TcItemType itemType;

    public int itemId;
}
