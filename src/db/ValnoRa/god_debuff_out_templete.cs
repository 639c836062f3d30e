/*
 * Out-debuff rows of a god, given as a type, a detail and an effect value.
 * GodAttribute.ExtraDebuff turns them into debuff skills on the current hero.
 */
using System.Collections.Generic;




[DBTableAttr("god_debuff_out_templete")]
public class GodDebuffOutAttribute:DbObjectBase<GodDebuffOutAttribute>
{
	public GodDebuffOutAttribute(){
	}
	[DBFieldAttr("id")]
	public int id;

	[DBFieldAttr("god_id")]
	public int godId;

	[DBFieldAttr("type")]
	public GodDebuffType type;

	[DBFieldAttr("detail")]
	public string detail;

	[DBFieldAttr("effect_val")]
	public float effectVal;


    /// <summary>
    /// Returns null when there are no rows. Unlike GodDebuffAttribute, it localizes the detail only
    /// when the detail is non-empty.
    /// </summary>
    public static List<GodDebuffOutAttribute> GetByGodId(int godId)
    {
        List<TripleItem> cond = new List<TripleItem>();
        cond.Add(new TripleItem("god_id", "=", godId.ToString()));
        List<GodDebuffOutAttribute> attrList = GetDataFromDb(cond);
        if (attrList != null && attrList.Count > 0)
        {
            foreach (var item in attrList)
            {
                if (item.detail != null && item.detail.Length > 0)
                {
                    item.detail = GameData.localizationDBMap[item.detail];
                }
            }
            return attrList;
        }
        return null;
    }
}
