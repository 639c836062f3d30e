/*
 * Passive skills with localized name and detail. They are read either by id from
 * hero_passive_skill or for a hero through a join with passive_skill_templete.
 * GetAllHeroPassiveSkill collects one per hero row.
 */
using System.Collections.Generic;




[DBTableAttr("hero_passive_skill")]
public class HeroPassiveSkillAttribute : DbObjectBase<HeroPassiveSkillAttribute>
{
	public HeroPassiveSkillAttribute(){
	}
	
	[DBFieldAttr("id")]
	public int id;
	
	[DBFieldAttr("name")]
	public string name;

	[DBFieldAttr("type")]
	public PassiveSkillType type;

	[DBFieldAttr("detail")]
	public string detail;
	
	[DBFieldAttr("normal_sprite")]
	public string normalSprite;
	
	[DBFieldAttr("hover_sprite")]
	public string hoverSprite;

	[DBFieldAttr("disable_sprite")]
	public string disableSprite;

    /// <summary>
    /// Replaces the name and detail keys with localized text. It returns null when the id has no
    /// row.
    /// </summary>
    public static HeroPassiveSkillAttribute GetById(int id)
    {
        List<TripleItem> cond = new List<TripleItem>();
        cond.Add(new TripleItem("id", "=", id.ToString()));

        List<HeroPassiveSkillAttribute> attrList = GetDataFromDb(cond);
        if (attrList != null && attrList.Count > 0)
        {
            HeroPassiveSkillAttribute attr = attrList[0];
            attr.name = GameData.localizationDBMap[attr.name];
            attr.detail = GameData.localizationDBMap[attr.detail];
            return attr;
        }
        return null;
    }

    public static HeroPassiveSkillAttribute GetByHeroId(int id)
    {
        // Builds raw SQL with the id formatted in. Name, detail and sprite columns come from the
        // joined template row, and only the first result is kept.
        string query = string.Format("SELECT * FROM hero_passive_skill INNER JOIN passive_skill_templete ON hero_passive_skill.skill_id = passive_skill_templete.id WHERE hero_id = {0}", id);
        List<HeroPassiveSkillAttribute> attrList = ExecuteQuery(query);
        if (attrList != null && attrList.Count > 0)
        {
            HeroPassiveSkillAttribute attr = attrList[0];
            attr.name = GameData.localizationDBMap[attr.name];
            attr.detail = GameData.localizationDBMap[attr.detail];
            return attr;
        }
        return null;
    }

    /// <summary>
    /// Runs one query per HeroAttrClone row and skips heroes without a passive skill, so the result
    /// can be shorter than the hero list.
    /// </summary>
    public static List<HeroPassiveSkillAttribute> GetAllHeroPassiveSkill()
    {
        List<HeroPassiveSkillAttribute> result = new List<HeroPassiveSkillAttribute>();
        List<HeroAttrClone> cloneList = HeroAttrClone.GetAllDataFromDb();
        foreach (var item in cloneList)
        {
            HeroPassiveSkillAttribute attr = GetByHeroId(item.id);
            if (attr != null)
            {
                result.Add(attr);
            }
        }
        return result;
    }
}
