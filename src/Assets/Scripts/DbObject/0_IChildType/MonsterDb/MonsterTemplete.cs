/*
 * Loads monster templates from monster_templete and shapes them for battle. The list and map
 * loaders run InitGroup, SetExp, InitAttr and SetLanguage on each row. GetMonsterById starts from
 * the entry in GameData.monsterBaseMap and runs InitGroup and SetExp. It then scales stats with
 * CorrectMonsterAttr unless isCorrect is false. InitGroup overwrites stats with the matching group
 * row, so it has to run before any scaling.
 */
using System;
using System.Collections;
using System.Collections.Generic;

[Serializable]
[DBTableAttr("monster_templete")]
public class MonsterAttrClone : BaseAttrClone<MonsterAttrClone>
{
	[DBFieldAttr("hp")]
	public float hp;
	[DBFieldAttr("damage")]
	public float damage;
	[DBFieldAttr("type")]
	public MonsterType monsterType;
	[DBFieldAttr("give_exp")]
	public float giveExp;
	[DBFieldAttr("wave")]
	public string wave;
	[DBFieldAttr("armor")]
	public float armor;
	[DBFieldAttr("resist_rate")]
	public float resistRate;
	[DBFieldAttr("range_mode")]
	public AttackRange rangeMode;
	[DBFieldAttr("attack_mode")]
	public AttackMode attackMode;
	[DBFieldAttr("magic_type")]
	public MagicType magicType;
	[DBFieldAttr("remote_physic_attack_type")]
	public MonsterRemotePhysicAttackDisplayType remoteAttackDisplayType;
	
	[DBFieldAttr("scene_mode")]
	public SceneMode sceneMode = SceneMode.eNormal;
	
	//------------------------
	public float giveExpMulti;
	public int appearNums;
	public int tokenCoins;
	
	//TC 关卡
	public int tcId;
	
	public MonsterLevelType monsterLvlType = MonsterLevelType.eNormal;
	
	public int minFloor = 1;
	
	public int maxFloor = 1;
	
	public ArrayList passiveSkillList = new ArrayList();
	
	public ArrayList affixList = new ArrayList();

	public MonsterAttrClone()
	{
	}
	
	public void SetToMonster(Monster monster)
	{
		SetToBaseAttr();
		System.Reflection.FieldInfo[] infoList = monster.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public);
		CommonUtils.IteratorFields(infoList, null, monster, this);
	}
	
	public void CorrectMonsterAttr()
	{
		// Scene factors multiply first, then a flat 2 per level above 100 is added. With hp 100, a
		// factor of 1.5 and level 105, hp becomes 150 + 10 = 160. At level 100 or below, nothing
		// is added.
		hp			*= GameData.sceneMonsterAttr.hp;
		damage		*= GameData.sceneMonsterAttr.damage;
		armor		*= GameData.sceneMonsterAttr.armor;
		
		int tempLevel = GameData.GetCurrentLevel() - 100;
		if (tempLevel > 0)
		{
			hp += 2 * tempLevel;
			damage += 2 * tempLevel;
		}
		
		// Any damage of 0 or below, for example from a zero scene factor, becomes 1.
		if (damage <= 0)
		{
			damage = 1;
		}
	}
	
	public void SetLanguage()
	{
		actorName = GameData.localizationDBMap[actorName];
		
		// actorName is looked up unconditionally, while actorDetail is looked up only when it is
		// non-null and non-empty.
		if (actorDetail != null && actorDetail.Length > 0)
		{
			actorDetail = GameData.localizationDBMap[actorDetail];
		}
	}
	
	public void SetExp()
	{
		// For bosses giveExpMulti is not set here.
		if (monsterLvlType != MonsterLevelType.eBoss)
		{
			giveExpMulti = giveExp;
		}
	}
	
	protected void InitAttr()
	{
		// Affixes are chosen by both the template id and the current monsterLvlType.
		foreach (MonsterAffixAttribute attr in MonsterAffixBindTemplete.GetAffixList(id, monsterLvlType))
		{
			affixList.Add(attr);
		}
	}
	
	protected void InitGroup()
	{
		MonsterGroupAttrClone group = MonsterGroupAttrClone.GetByMainId(id);
		if (group != null)
		{
			// Group values replace the template values outright; with no matching group row, the
			// template stats stay.
			hp 			= group.hp;
			damage 		= group.damage;
			hitRate 	= group.hitRate;
			dodgeRate 	= group.dodgeRate;
			armor 		= group.armor;
			blkRate 	= group.blkRate;
			criticalRate = group.criticalRate;
			resistRate = group.resistRate;
		}
	}
	
	public static MonsterAttrClone GetMonsterById(int id, bool isCorrect = true)
	{
		// InitGroup runs before CorrectMonsterAttr; in the reverse order the group values would
		// overwrite the scaled stats. InitAttr and SetLanguage are not called on this path.
		MonsterAttrClone monster = (MonsterAttrClone)GameData.monsterBaseMap[id].DeepClone();
		if (monster != null)
		{
			monster.InitGroup();
			
			monster.SetExp();
			
			if (isCorrect)
			{
				monster.CorrectMonsterAttr();
			}
		}
		return monster;
	}
	
	public static List<MonsterAttrClone> GetAllMonsterList()
	{
		List<MonsterAttrClone> monsterList = DbObjectBase<MonsterAttrClone>.GetAllDataFromDb();
		
		if (monsterList != null)
		{
			foreach (MonsterAttrClone monster in monsterList)
			{
				monster.InitGroup();
				
				monster.SetExp();
				
				monster.InitAttr();
				
				monster.SetLanguage();
			}
		}
		
		return monsterList;
	}
	
	public static Dictionary<int, MonsterAttrClone> GetMonsterMap()
	{
		List<MonsterAttrClone> templeteList = DbObjectBase<MonsterAttrClone>.GetAllDataFromDb();
		Dictionary<int, MonsterAttrClone> tempMap = new Dictionary<int, MonsterAttrClone>();
		
		if (templeteList != null)
		{
			foreach (MonsterAttrClone attr in templeteList)
			{
				attr.InitGroup();
				
				attr.SetExp();
				
				attr.InitAttr();
				
				attr.SetLanguage();
				
				// Dictionary.Add throws on a repeated id.
				tempMap.Add(attr.id, attr);
			}
		}
		
		return tempMap;
	}
	
	public static List<MonsterAttrClone> GetAllMonsterListByType(MonsterType type)
	{
		List<TripleItem> whereList = new List<TripleItem>();
		// Filters on the type column using the enum value's name as text.
		whereList.Add(new TripleItem("type", "=", type.ToString()));
		
		List<MonsterAttrClone> attrList = DbObjectBase<MonsterAttrClone>.GetDataFromDb(whereList);
		
		if (attrList != null)
		{
			foreach (MonsterAttrClone attr in attrList)
			{
				attr.InitGroup();
				
				attr.SetExp();
				
				attr.InitAttr();
				
				attr.SetLanguage();
			}
		}
		
		return attrList;
	}
};
