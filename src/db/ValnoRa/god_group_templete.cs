/*
 * Floor range and enabled flag of a god for each scene mode; InitGodAttr copies them onto the
 * GodAttribute.
 */
using System.Collections.Generic;




[DBTableAttr("god_group_templete")]
public class GodGroupAttribute:DbObjectBase<GodGroupAttribute>
{
	public GodGroupAttribute(){
	}
	
	[DBFieldAttr("id")]
	public int id;
	
	[DBFieldAttr("main_id")]
	public int mainId;
	
	[DBFieldAttr("floor_min")]
	public int floorMin;
	
	[DBFieldAttr("floor_max")]
	public int floorMax;
	
	[DBFieldAttr("is_enabled")]
	public bool isEnabled;

    [DBFieldAttr("scene_mode")]
    public SceneMode sceneMode;

    /// <summary>
    /// Filters on main_id and on the current GameData.sceneMode written as its enum name. If
    /// several rows match, the first is returned; if none match, null.
    /// </summary>
    public static GodGroupAttribute GetByMainId(int mainId)
    {
        List<TripleItem> cond = new List<TripleItem>();
        cond.Add(new TripleItem("main_id", "=", mainId.ToString()));
        cond.Add(new TripleItem("scene_mode", "=", GameData.sceneMode.ToString()));
        List<GodGroupAttribute> attrList = GetDataFromDb(cond);
        if (CommonUtils.IsListValid(attrList))
        {
            return attrList[0];
        }
        return null;
    }
}
