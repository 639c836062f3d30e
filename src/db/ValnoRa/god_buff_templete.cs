/*
 * Buff rows of a god, each tied to a level, with localized text and a list of rune-stone
 * requirements. GodAttribute.Sati turns them, one level per call, into affix skills on the current
 * hero.
 */
using System.Collections.Generic;




[DBTableAttr("god_buff_templete")]
public class GodBuffAttribute:DbObjectBase<GodBuffAttribute>
{
	public GodBuffAttribute(){
	}
	[DBFieldAttr("id")]
	public int id;

	[DBFieldAttr("god_id")]
	public int godId;

	[DBFieldAttr("type")]
	public GodBuffType type;

	[DBFieldAttr("level")]
	public int level;

	[DBFieldAttr("name")]
	public string name;

	[DBFieldAttr("detail")]
	public string detail;

	[DBFieldAttr("effect_val")]
	public float effectVal;

    [DBFieldAttr("trigger_rate")]
    public float triggerRate;

    [DBFieldAttr("soul_cost")]
	public int soulCost;

	[DBFieldAttr("rune_cost")]
	public int runeCost;

	[DBFieldAttr("icon_name")]
	public string iconName = "1_1";

    public List<GodBuffRSAttribute> rsList;

    /// <summary>
    /// Returns null, not an empty list, when the god has no rows. The name is localized only when
    /// it is non-empty, while the detail is always passed to the localization map. Each item
    /// triggers one more query to fill rsList.
    /// </summary>
    public static List<GodBuffAttribute> GetByGodId(int godId)
    {
        List<TripleItem> cond = new List<TripleItem>();
        cond.Add(new TripleItem("god_id", "=", godId.ToString()));
        List<GodBuffAttribute> attrList = GetDataFromDb(cond);
        if (attrList != null && attrList.Count > 0)
        {
            foreach (GodBuffAttribute item in attrList)
            {
                if (item.name != null && item.name.Length > 0)
                {
                    item.name = GameData.localizationDBMap[item.name];
                }
                item.detail = GameData.localizationDBMap[item.detail];
                item.rsList = GodBuffRSAttribute.GetByGodBuffId(item.id);
            }
            return attrList;
        }
        return null;
    }

    /// <summary>
    /// True when there are no requirements. Otherwise each requirement must be met by the count
    /// from GameData.starList: requireNum 2 with only 1 owned gives false.
    /// </summary>
    public bool CheckIsCanUpgrade()
    {
        if (rsList == null || rsList.Count == 0)
        {
            return true;
        }
        foreach(var rsItem in rsList)
        {
            int num = UserStarsAttribute.GetStarNumsBySubType(GameData.starList, rsItem.mainType, rsItem.subType);
            if (num < rsItem.requireNum)
            {
                return false;
            }
        }
        return true;
    }
}
