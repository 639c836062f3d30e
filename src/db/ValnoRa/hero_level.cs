/*
 * Maps hero levels to experience ranges. The static lookups answer level-for-experience and
 * experience-bounds-for-level, returning 0 when no row matches.
 */
using System.Collections.Generic;




[DBTableAttr("hero_level")]
public class HeroLevelAttribute : DbObjectBase<HeroLevelAttribute>
{
	public HeroLevelAttribute()
    {
	}
	[DBFieldAttr("id")]
	public int id;
	
	[DBFieldAttr("level")]
	public int level;
	
	[DBFieldAttr("min_exp")]
	public int minExp;
	
	[DBFieldAttr("max_exp")]
	public int maxExp;


	/// <summary>
	/// Uses the half-open range min_exp &lt;= exp &lt; max_exp: with min 100 and max 200, exp 199
	/// is in that level and exp 200 is not. It returns 0 when no row matches.
	/// </summary>
	public static int GetLevelByExp(int exp){
		List<TripleItem> cond = new List<TripleItem>();
        cond.Add(new TripleItem("min_exp", "<=", exp.ToString()));
        cond.Add(new TripleItem("max_exp", ">", exp.ToString()));

        List<HeroLevelAttribute> attrList = GetDataFromDb(cond);
        if (attrList != null && attrList.Count > 0)
        {
            return attrList[0].level;
        }
        return 0;
	}

    /// <summary>
    /// Returns 0 for an unknown level, which looks the same as a real minimum of 0.
    /// </summary>
    public static int GetMinExpByLevel(int level)
    {
        List<TripleItem> cond = new List<TripleItem>();
        cond.Add(new TripleItem("level", "=", level.ToString()));

        List<HeroLevelAttribute> attrList = GetDataFromDb(cond);
        if (attrList != null && attrList.Count > 0)
        {
            return attrList[0].minExp;
        }
        return 0;
    }

    /// <summary>
    /// Like GetMinExpByLevel, it returns 0 when the level has no row.
    /// </summary>
    public static int GetMaxExpByLevel(int level)
    {
        List<TripleItem> cond = new List<TripleItem>();
        cond.Add(new TripleItem("level", "=", level.ToString()));

        List<HeroLevelAttribute> attrList = GetDataFromDb(cond);
        if (attrList != null && attrList.Count > 0)
        {
            return attrList[0].maxExp;
        }
        return 0;
    }
}
