/*
 * Maps monster table rows to game objects. BaseAttrClone is a generic row type with shared actor
 * fields, and it copies them into an ActorAttribute through reflection. EliteMonsterAttrClone rows
 * point to a base monster by baseId; each is loaded through MonsterAttrClone.GetMonsterById and
 * then overlaid with the elite row's name, floors, appearance count and drop id.
 * BossMonsterAttrClone extends BaseAttrClone, and its loaders by id, floor, type or all rows run
 * SetExp, SetLanguage and InitAttr on every row they return.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// 基础属性克隆
/// </summary>
/// <typeparam name="T"></typeparam>
[Serializable]
[DBTableAttr("table_name")]
public class BaseAttrClone<T> : DbObjectBase<T>
{
    /// <summary>
    /// ID
    /// </summary>
    [DBFieldAttr("id")]
    public int id;
    /// <summary>
    /// 对象名称
    /// </summary>
    [DBFieldAttr("name")]
    public string actorName;
    /// <summary>
    /// 对象描述
    /// </summary>
    [DBFieldAttr("detail")]
    public string actorDetail;
    /// <summary>
    /// 命中率
    /// </summary>
    [DBFieldAttr("hit_rate")]
    public float hitRate;
    /// <summary>
    /// 闪避率
    /// </summary>
    [DBFieldAttr("dodge_rate")]
    public float dodgeRate;
    /// <summary>
    /// 格档概率
    /// </summary>
    [DBFieldAttr("blk_rate")]
    public float blkRate;
    /// <summary>
    /// 暴击概率
    /// </summary>
    [DBFieldAttr("critical_rate")]
    public float criticalRate;

    /// <summary>
    /// 头像
    /// </summary>
    [DBFieldAttr("avatar")]
    public string avatarName;

    /// <summary>
    /// 等级
    /// </summary>
    public int level = 1;

    /// <summary>
    /// 基础属性
    /// </summary>
    public ActorAttribute baseAttr = new ActorAttribute();

    /// <summary>
    /// 技能列表
    /// </summary>
    public ArrayList skillList = new ArrayList();

    /// <summary>
    /// 转换到怪物基础属性
    /// </summary>
    public void SetToBaseAttr()
    {
        // Fields come from baseAttr's runtime type, so the set follows whatever ActorAttribute
        // instance is assigned there. Public static fields are taken as well as instance fields.
        FieldInfo[] fieldInfos = this.baseAttr.GetType().GetFields(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public);

        CommonUtils.IteratorFields(fieldInfos, null, this.baseAttr, this);
    }
}

/// <summary>
/// 精英怪物属性类
/// </summary>
[Serializable]
[DBTableAttr("monster_elite_templete")]
public class EliteMonsterAttrClone : DbObjectBase<EliteMonsterAttrClone>
{
    /// <summary>
    /// ID
    /// </summary>
    [DBFieldAttr("id")]
    public int id;
    /// <summary>
    /// 名称
    /// </summary>
    [DBFieldAttr("name")]
    public string actorName;
    /// <summary>
    /// 出现次数
    /// </summary>
    [DBFieldAttr("appear_nums")]
    public int appearNums;
    /// <summary>
    /// 怪物基础表
    /// </summary>
    [DBFieldAttr("base_id")]
    public int baseId;
    /// <summary>
    /// 最小层数
    /// </summary>
    [DBFieldAttr("min_floor")]
    public int minFoor;
    /// <summary>
    /// 最大层数
    /// </summary>
    [DBFieldAttr("max_floor")]
    public int maxFloor;
    /// <summary>
    /// 掉落ID
    /// </summary>
    [DBFieldAttr("tc_id")]
    public int tcId;

    /// <summary>
    /// 初始化精英怪
    /// 用主数据替换基础怪物
    /// </summary>
    /// <param name="attr"></param>
    /// <param name="isBase">基础数据</param>
    /// <returns></returns>
    protected static MonsterAttrClone InitEliteMonster(EliteMonsterAttrClone attr, bool isBase)
    {
        // isBase is passed inverted to the base lookup. If no base monster is found this returns
        // null, and callers drop that entry.
        MonsterAttrClone obj = MonsterAttrClone.GetMonsterById(attr.baseId, !isBase);
        if (obj != null)
        {//根据基础ID获取
            obj.appearNums = attr.appearNums;
            obj.minFloor = attr.minFoor;
            obj.maxFloor = attr.maxFloor;
            obj.tcId = attr.tcId;
            // The elite row's name replaces the base name before SetLanguage can run, so any
            // localization step sees the elite name. With isBase true, that name stays as stored.
            obj.actorName = attr.actorName;
            obj.monsterLvlType = MonsterLevelType.eElite;

            if (!isBase)
            {//防止怪物基础信息被篡改
                obj.SetLanguage();
            }

            return obj;
        }

        return null;
    }

    /// <summary>
    /// 获取所有的精英怪物列表
    /// </summary>
    /// <param name="isBase">基础属性</param>
    /// <returns></returns>
    public static List<MonsterAttrClone> GetEliteMonsterList(bool isBase)
    {
        List<EliteMonsterAttrClone> list = GetAllDataFromDb();
        List<MonsterAttrClone> retList = new List<MonsterAttrClone>();

        // A null row list gives an empty result list, not null.
        if (list != null)
        {
            foreach (EliteMonsterAttrClone attr in list)
            {
                MonsterAttrClone obj = InitEliteMonster(attr, isBase);
                if (obj != null)
                {
                    retList.Add(obj);
                }
            }
        }

        return retList;
    }

    /// <summary>
    /// 根据楼层获胜精英怪物列表
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public static List<MonsterAttrClone> GetEliteMonsterListByFloor(int index)
    {
        List<EliteMonsterAttrClone> list;

        // Both bounds are inclusive, so a row with min_floor 2 and max_floor 4 matches index 2, 3
        // and 4.
        List<TripleItem> trip = new List<TripleItem>()
        {
            new TripleItem("min_floor", "<=", index.ToString()),
            new TripleItem("max_floor", ">=", index.ToString())
        };

        list = GetDataFromDb(trip);

        List<MonsterAttrClone> retList = new List<MonsterAttrClone>();
        if (list != null)
        {
            foreach (EliteMonsterAttrClone attr in list)
            {
                // Floor lookups always pass isBase false, so SetLanguage is applied to each
                // result.
                MonsterAttrClone obj = InitEliteMonster(attr, false);
                if (obj != null)
                {
                    retList.Add(obj);
                }
            }
        }

        return retList;
    }
}

/// <summary>
/// 怪物Boss表属性
/// </summary>
[Serializable]
[DBTableAttr("monster_boss_templete")]
public class BossMonsterAttrClone : BaseAttrClone<BossMonsterAttrClone>
{
    /// <summary>
    /// 等级
    /// </summary>
    [DBFieldAttr("level")]
    public int level;
    /// <summary>
    /// 生命值
    /// </summary>
    [DBFieldAttr("hp")]
    public int hp;
    /// <summary>
    /// 伤害
    /// </summary>
    [DBFieldAttr("damage")]
    public int damage;
    /// <summary>
    /// 怪物类型
    /// </summary>
    [DBFieldAttr("type")]
    public MonsterType monsterType;
    /// <summary>
    /// 经验
    /// </summary>
    [DBFieldAttr("give_exp")]
    public float giveExp;
    /// <summary>
    /// 掉落ID
    /// </summary>
    [DBFieldAttr("tc_id")]
    public int tcId;
    /// <summary>
    /// 波次
    /// </summary>
    [DBFieldAttr("wave")]
    public string wave;
    /// <summary>
    /// 护甲
    /// </summary>
    [DBFieldAttr("armor")]
    public float armor;
    /// <summary>
    /// 抗性
    /// </summary>
    [DBFieldAttr("resist_rate")]
    public float resistRate;
    /// <summary>
    /// 范围
    /// </summary>
    [DBFieldAttr("range_mode")]
    public AttackRange rangeMode;
    /// <summary>
    /// 攻击范围
    /// </summary>
    [DBFieldAttr("attack_mode")]
    public AttackMode attackMode;
	/// <summary>
    /// 法术类型
    /// </summary>
    [DBFieldAttr("magic_type")]
    public MagicType magicType;

    /// <summary>
    /// 额外经验倍数
    /// </summary>
    public float giveExpMulti;
    /// <summary>
    /// 出现次数
    /// </summary>
    public int appearNums;
    /// <summary>
    /// 拥有矿币数量
    /// </summary>
    public int tokenCoins;
    /// <summary>
    /// 游戏模式
    /// </summary>
    [DBFieldAttr("scene_mode")]
    public SceneMode sceneMode = SceneMode.eNormal;

    /// <summary>
    /// Defaults to eBoss and is not a table column, so rows loaded here keep eBoss unless code
    /// changes it before SetExp.
    /// </summary>
    public MonsterLevelType monsterLvlType = MonsterLevelType.eBoss;

    /// <summary>
    /// These are not mapped to columns and default to 1, even though the floor query filters on the
    /// min_floor and max_floor columns.
    /// </summary>
    public int minFloor = 1;
    public int maxFloor = 1;

    /// <summary>
    /// 被动技能列表
    /// </summary>
    public ArrayList passiveSkillList = new ArrayList();
    /// <summary>
    /// 词缀列表
    /// </summary>
    public ArrayList affixList = new ArrayList();

    /// <summary>
    /// 设置到怪物对象
    /// </summary>
    /// <param name="monster"></param>
    public void SetToMonster(Monster monster)
    {
        // SetToBaseAttr runs first, so baseAttr is populated from this row before the pass over
        // the monster's fields.
        this.SetToBaseAttr();
        // The field set comes from monster's runtime type, so a subclass of Monster contributes
        // its own public fields.
        FieldInfo[] fieldInfos = monster.GetType().GetFields(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public);

        CommonUtils.IteratorFields(fieldInfos, null, monster, this);
    }

    /// <summary>
    /// 设置语言
    /// </summary>
    public void SetLanguage()
    {
        // actorName and actorDetail hold localization keys and are overwritten with text. A second
        // call on the same object would use that text as the lookup key.
        actorName = GameData.localizationDBMap[actorName];
        actorDetail = GameData.localizationDBMap[actorDetail];
    }

    /// <summary>
    /// 设置经验
    /// </summary>
    public void SetExp()
    {
        // Only non-boss level types copy giveExp into giveExpMulti; a boss keeps the default 0.
        // For example, giveExp 30 gives giveExpMulti 30 for an elite and 0 for a boss.
        if (monsterLvlType != MonsterLevelType.eBoss)
            giveExpMulti = giveExp;
    }

    /// <summary>
    /// 初始化
    /// </summary>
    protected void InitAttr()
    {
        // Appends the affixes bound to this id and level type. affixList is not cleared, so a
        // second call adds the same affixes again.
        foreach (MonsterAffixAttribute attr in MonsterAffixBindTemplete.GetAffixList(this.id, this.monsterLvlType))
        {
            this.affixList.Add(attr);
        }
    }

    /// <summary>
    /// 根据ID获取怪物
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public static BossMonsterAttrClone GetMonsterById(int id)
    {
        // Returns null when no row has this id. Only a found row is prepared.
        BossMonsterAttrClone attr = GetDataById(id);
        if (attr != null)
        {
            attr.SetExp();
            attr.SetLanguage();
            attr.InitAttr();
        }

        return attr;
    }

    /// <summary>
    /// 根据楼层获取Boss列表
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public static List<BossMonsterAttrClone> GetMonsterListByFloor(int index)
    {
        List<BossMonsterAttrClone> list;

        // Matches rows whose floor range includes index and whose scene_mode equals the current
        // GameData.sceneMode, compared by enum name.
        List<TripleItem> trip = new List<TripleItem>()
        {
            new TripleItem("min_floor", "<=", index.ToString()),
            new TripleItem("max_floor", ">=", index.ToString()),
            new TripleItem("scene_mode", "=", GameData.sceneMode.ToString())
        };

        list = GetDataFromDb(trip);

        // A null result is returned as it is; the loop prepares only rows that were found.
        if (list != null)
        {
            foreach (BossMonsterAttrClone attr in list)
            {
                attr.SetExp();
                attr.SetLanguage();
                attr.InitAttr();
            }
        }

        return list;
    }

    /// <summary>
    /// 获取boss类型列表
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public static List<BossMonsterAttrClone> GetMonsterListByBossType(MonsterType type)
    {
        List<BossMonsterAttrClone> list;

        // Matches on the boss type's enum name and on the current scene mode, so bosses from other
        // modes are left out.
        List<TripleItem> trip = new List<TripleItem>()
        {
            new TripleItem("type", "=", type.ToString()),
            new TripleItem("scene_mode", "=", GameData.sceneMode.ToString())
        };

        list = GetDataFromDb(trip);

        if (list != null)
        {
            foreach (BossMonsterAttrClone attr in list)
            {
                attr.SetExp();
                attr.SetLanguage();
                attr.InitAttr();
            }
        }

        return list;
    }

    /// <summary>
    /// 获取所有怪物列表
    /// </summary>
    /// <returns></returns>
    public static List<BossMonsterAttrClone> GetAllMonsterList()
    {
        // Unlike the floor and type loaders, no scene-mode filter applies here, so rows of every
        // mode are returned.
        List<BossMonsterAttrClone> list = GetAllDataFromDb();
        if (list != null)
        {
            foreach (BossMonsterAttrClone attr in list)
            {
                attr.SetExp();
                attr.SetLanguage();
                attr.InitAttr();
            }
        }

        return list;
    }
}
