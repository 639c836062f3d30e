/*
 * Loads hero skill rows from the skill_templete and hero_skill tables and turns them into
 * HeroSkillAttribute objects. Each lookup builds TripleItem conditions (column, operator, text
 * value) and runs the inherited GetDataFromDb. It then replaces skillName and skillDetail with the
 * text found in GameData.localizationDBMap and fills a new HeroSkillAttribute through
 * Set2SkillAttr. The template rows are translated in place before that copy, so the returned
 * objects carry the looked-up text rather than the stored keys.
 */
using UnityEngine;
using System.Reflection;
using System.Collections.Generic;

[DBTableAttr("skill_templete")]
public class HeroSkillTemplete : SkillAttributeBase<HeroSkillTemplete>
{
    [DBFieldAttr("type")]
    public SkillType skillType;
    [DBFieldAttr("mp_cost")]
    public int mpCost;
    [DBFieldAttr("normal_sprite")]
    public string normalSprite;
    [DBFieldAttr("hover_sprite")]
    public string hoverSprite;
    [DBFieldAttr("disable_sprite")]
    public string disableSprite;
    [DBFieldAttr("round")]
    public int round;
    [DBFieldAttr("req_strength")]
    public int reqStrength;
    [DBFieldAttr("req_dex")]
    public int reqDex;
    [DBFieldAttr("req_intelligence")]
    public int reqIntelligence;
    [DBFieldAttr("req_stamina")]
    public int reqStamina;
    [DBFieldAttr("is_default")]
    public bool isDefault;
    [DBFieldAttr("learn_cost")]
    public int learnCost;

    /// <summary>
    /// Reads every field of the target's runtime type (public and non-public, instance and static)
    /// and hands them, with the target and this template, to CommonUtils.IteratorFields. Each query
    /// method below relies on this call to fill a freshly created HeroSkillAttribute.
    /// </summary>
    public void Set2SkillAttr(HeroSkillAttribute attr)
    {
        FieldInfo[] attrs = attr.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public | BindingFlags.Static);
        CommonUtils.IteratorFields(attrs, null, attr, this);
    }

    /// <summary>
    /// Returns null when IsListValid rejects the result. When several rows share the type, only the
    /// first one is used.
    /// </summary>
    public static HeroSkillAttribute GetSkillByType(SkillType type)
    {
        List<TripleItem> conditions = new List<TripleItem>();
        // The enum's ToString text is compared with the stored type column.
        conditions.Add(new TripleItem("type", "=", type.ToString())); 
		List<HeroSkillTemplete> listSkillAttr = GetDataFromDb(conditions);
        if (!CommonUtils.IsListValid(listSkillAttr))
        {
            return null;
        }
        //获取语言
        HeroSkillTemplete heroSkillAttributeTmp = listSkillAttr[0];

        heroSkillAttributeTmp.skillName = GameData.localizationDBMap[heroSkillAttributeTmp.skillName];
        heroSkillAttributeTmp.skillDetail = GameData.localizationDBMap[heroSkillAttributeTmp.skillDetail];

        HeroSkillAttribute skillTmp = new HeroSkillAttribute();
        heroSkillAttributeTmp.Set2SkillAttr(skillTmp);
        return skillTmp;
    }

    public static List<HeroSkillAttribute> GetLearnableSkillList()
    {
        List<TripleItem> conditions = new List<TripleItem>();
        // Selects rows whose is_default column holds 0, the value Convert.ToInt32 gives for false
        // elsewhere in these tables, so skills flagged as default are left out.
        conditions.Add(new TripleItem("is_default", "=", "0"));
        List<HeroSkillTemplete> listSkillAttr = GetDataFromDb(conditions);
        List<HeroSkillAttribute> learnableSkillList = new List<HeroSkillAttribute>();
        // A null query result yields an empty list, so callers never get null from this method.
        if (listSkillAttr != null)
        {
            foreach (HeroSkillTemplete attr in listSkillAttr)
            {
                attr.skillName = GameData.localizationDBMap[attr.skillName];
                attr.skillDetail = GameData.localizationDBMap[attr.skillDetail];

                HeroSkillAttribute skillAttribute = new HeroSkillAttribute();
                attr.Set2SkillAttr(skillAttribute);
                learnableSkillList.Add(skillAttribute);
            }
        }

        return learnableSkillList;
    }
}

[DBTableAttr("hero_skill")]
public class HeroSkillBindTemplete : DbObjectBase<HeroSkillBindTemplete>
{
    [DBFieldAttr("id")]
    public int id;
    [DBFieldAttr("hero_id")]
    public int heroId;
    [DBFieldAttr("skill_id")]
    public int skillId;

    /// <summary>
    /// Reads the hero_skill binding rows for one hero, then fetches each bound skill template by
    /// skill_id. A skill_id with no template is skipped, and the result is an empty list rather
    /// than null when nothing matches.
    /// </summary>
    public static List<HeroSkillAttribute> GetDefaultSkillList(int heroId)
    {
        List<TripleItem> conditions = new List<TripleItem>();
        conditions.Add(new TripleItem("hero_id", "=", heroId.ToString()));
        List<HeroSkillBindTemplete> listSkillAttr = GetDataFromDb(conditions);
        List<HeroSkillAttribute> heroSkillList = new List<HeroSkillAttribute>();
        if (listSkillAttr != null)
        {
            foreach (HeroSkillBindTemplete attr in listSkillAttr)
            {
                HeroSkillTemplete heroSkillId = HeroSkillTemplete.GetDataById(attr.skillId);
                if (heroSkillId != null)
                {
                    heroSkillId.skillName = GameData.localizationDBMap[heroSkillId.skillName];
                    heroSkillId.skillDetail = GameData.localizationDBMap[heroSkillId.skillDetail];
                    HeroSkillAttribute skillAttr = new HeroSkillAttribute();
                    heroSkillId.Set2SkillAttr(skillAttr);
                    heroSkillList.Add(skillAttr);
                }
            }
        }

        return heroSkillList;
    }
}
