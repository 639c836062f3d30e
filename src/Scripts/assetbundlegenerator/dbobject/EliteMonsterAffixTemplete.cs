/*
 * Loads elite monster affix rows and turns each into a MonsterAffixAttribute. Conversion first
 * replaces the row's name and detail keys with text from GameData.localizationDBMap, then copies
 * fields onto a new affix through reflection, and finally pins both minVal and maxVal to effectVal
 * so the affix has a fixed value. GetAllAffixList converts every row; GetRandomAffixList asks the
 * database for a random sample.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

[DBTableAttr("monster_elite_affix_templete")]
[Serializable]
public class EliteMonsterAffixTemplete : DbObjectBase<EliteMonsterAffixTemplete>
{
	[DBFieldAttr("id")]
	public int id;

	[DBFieldAttr("level")]
	public int level;

	[DBFieldAttr("name")]
	public string affixName;

	[DBFieldAttr("detail")]
	public string affixDetail;

	[DBFieldAttr("type")]
	public MonsterAffixType type;

	[DBFieldAttr("effect_val")]
	public float effectVal;

	public EliteMonsterAffixTemplete() { }

	/// <summary>
	/// Gathers the public instance and static fields of the affix's type and hands them, together
	/// with both objects, to CommonUtils.IteratorFields.
	/// </summary>
	public void Set2AffixAttr(MonsterAffixAttribute affix) {
		FieldInfo[] fields = affix.GetType().GetFields(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public);
		CommonUtils.IteratorFields(fields, null, affix, this);
	}

	/// <summary>
	/// Mutates attr: its name and detail are overwritten with localized text, so a second call on
	/// the same instance would use that text as the lookup key. The dictionary indexer throws
	/// KeyNotFoundException for a missing key.
	/// </summary>
	public static MonsterAffixAttribute MakeAffixAttribute(EliteMonsterAffixTemplete attr) {
		// get localized text
		attr.affixName = GameData.localizationDBMap[attr.affixName];
		attr.affixDetail = GameData.localizationDBMap[attr.affixDetail];


		MonsterAffixAttribute affix = new MonsterAffixAttribute();
		attr.Set2AffixAttr(affix);
		affix.maxVal = affix.minVal = attr.effectVal;
		return affix;
	}

	public static List<MonsterAffixAttribute> GetAllAffixList() {
		List<EliteMonsterAffixTemplete> affixes = GetAllDataFromDb(false);
		List<MonsterAffixAttribute> affixList = new List<MonsterAffixAttribute>();
		if (affixes != null) {
			foreach (EliteMonsterAffixTemplete attr in affixes) {
				affixList.Add(MakeAffixAttribute(attr));
			}
		}
		return affixList;
	}

	public static List<MonsterAffixAttribute> GetRandomAffixList(int count) {
		// The table name and count go straight into the SQL text. RANDOM() ordering with LIMIT
		// returns up to count rows in random order, and fewer when the table is smaller.
		List<EliteMonsterAffixTemplete> affixes = ExecuteQuery(string.Format("SELECT * FROM {0} ORDER BY RANDOM() LIMIT {1}", GetTableName(), count.ToString()));
		List<MonsterAffixAttribute> affixList = new List<MonsterAffixAttribute>();
		if (affixes != null) {
			foreach (EliteMonsterAffixTemplete attr in affixes) {
				affixList.Add(MakeAffixAttribute(attr));
			}
		}
		return affixList;
	}
}
