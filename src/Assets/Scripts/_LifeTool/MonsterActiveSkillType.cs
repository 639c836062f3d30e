/// <summary>
/// 怪物自发动作类型
/// </summary>
public enum MonsterActiveSkillType
{
    /// <summary>
    /// Ball skills run Fire 5, Thunder 6, Ice 7, Poison 8, not the Fire, Frost, Poison, Thunder
    /// order of MagicType.
    /// </summary>
    eUnknow = 0,

    /// <summary>
    /// 削减Hp
    /// </summary>
    eReduceHp,

    /// <summary>
    /// 削减防御
    /// </summary>
    eReduceDef,

    /// <summary>
    /// 削减魔抗
    /// </summary>
    eReduceResist,

    /// <summary>
    /// 较大伤害
    /// </summary>
    eHurtEnhance,

    /// <summary>
    /// 火焰球
    /// </summary>
    eFireBall,

    /// <summary>
    /// 雷电球
    /// </summary>
    eThunderBall,

    /// <summary>
    /// 冰霜球
    /// </summary>
    eIceBall,

    /// <summary>
    /// 毒雾攻击
    /// </summary>
    ePoisonBall,

    /// <summary>
    /// 中毒伤害
    /// </summary>
    ePoison,

    /// <summary>
    /// Dot伤害
    /// </summary>
    eBleeding,

    /// <summary>
    /// 灼烧伤害
    /// </summary>
    eBurning,

    /// <summary>
    /// 高额伤害减免
    /// </summary>
    eReduceHurt,

    /// <summary>
    /// 禁魔
    /// </summary>
    eMagicBan,

    /// <summary>
    /// 降低命中
    /// </summary>
    eReduceHit,

    /// <summary>
    /// 隐身
    /// </summary>
    eHide,

    /// <summary>
    /// 爆炸
    /// </summary>
    eExplosive,

    /// <summary>
    /// 诅咒
    /// </summary>
    eCurse,

    /// <summary>
    /// eMax is 18, one past eCurse; inserting earlier shifts every later value.
    /// </summary>
    eMax,
}
