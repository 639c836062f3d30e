/*
 * Loads the rune stone rows tied to a conquer option from conquer_rs_templete.
 * ConquerAttribute.GetConquerMap calls this for each option it loads.
 */
using System.Collections.Generic;


/// <summary>
/// Conquer rune stone attribute. 征服之神符石
/// </summary>
[DBTableAttr("conquer_rs_templete")]
public class ConquerRuneStoneAttribute : DbObjectBase<ConquerRuneStoneAttribute>
{
	[DBFieldAttr("id")]
	public int id;
	
	[DBFieldAttr("conquer_id")]
	public int coquerId;
	
	[DBFieldAttr("rs_main_type")]
	public SceneStarType mainType;
	
	[DBFieldAttr("rs_sub_type")]
	public SceneStarSubType subType;
	
	public ConquerRuneStoneAttribute()
	{
	}
	
	//-----
	public static List<ConquerRuneStoneAttribute> GetListByConquerId(int conquerId)
	{
		List<TripleItem> list = new List<TripleItem>();
		list.Add(new TripleItem("conquer_id", "=", conquerId.ToString()));
		
		// Returns whatever GetDataFromDb gives for rows whose conquer_id equals the given id.
		return DbObjectBase<ConquerRuneStoneAttribute>.GetDataFromDb(list);
	}
}
