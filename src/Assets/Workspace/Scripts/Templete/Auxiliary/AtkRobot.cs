/*
 * Defines a grid affix that, each time AutoWork succeeds and it is not suspended, hits one random
 * available monster with thunder damage, and a temple object that creates this affix at a rate
 * chosen by its gold, silver or copper effect. SetEffect builds the affix with its min and max
 * both set to that rate, owned by the current hero and with no target; Stop suspends it.
 */
using UnityEngine;
using System;

/// <summary>
/// 自动生成技能范围内的闪电攻击
/// </summary>
public class GridRoundThunderAtkAffix : GridTurnOverAffixBase
{
    protected int curDmg;

    public GridRoundThunderAtkAffix() : base()
    {
        this.isTargetSelf = true;
        this.isClearByLevel = true;
    }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
            return false;

        //光环范围内挑选一个存活怪物
        System.Collections.Generic.List<Monster> list = GameData.GetAvailableMonsterList();

        if ((list.Count > 0) && (!base.isSuspend))
        {
            // Random.Range with int arguments excludes the upper bound, so the index always falls
            // inside the list.
            int monsterRandomPos = UnityEngine.Random.Range(0, list.Count);
            Monster monster = list[monsterRandomPos];
            // The debuff is added before the forced thunder attack lands.
            monster.AddDebuffState(ActorDebuffState.eForceBeHurted, true);
            // Main-hand final damage times affectVal, rounded up; for example 25 times 0.5 is
            // 12.5, which becomes 13.
            int dmg = Mathf.CeilToInt(Hero.GetCurHero().GetFinalDmg(EquipSlot.eMainHand) * affectVal);
            monster.BeForceMagicalAttacked(dmg, MagicType.eThunder, false, true);
        }

        UnityEngine.Debug.Log("GridRoundPhyDmgAffix trigger!");

        return true;
    }
}

/// <summary>
/// 机械手臂固守圣殿
/// </summary>
public class AtkRobot : TempleAuxiliaryBase
{
    protected GridRoundThunderAtkAffix rootSkill = null;
    public GameObject fxObj2;
    public GameObject fxObj3;

    protected override void Start()
    {
        base.Start();
    }

    public override void OnLeftClick()
    {
        base.OnLeftClick();
    }

    protected override void GoldEffect()
    {
        base.GoldEffect();

        //物攻为质的1.5倍
        fxObj3.SetActive(true);
        // Gold uses rate 1.5, silver 1 and copper 0.5, each after turning on its own effect
        // object.
        SetEffect(1.5f);
    }

    protected override void SilverEffect()
    {
        base.SilverEffect();

        fxObj2.SetActive(true);
        SetEffect(1f);
    }

    protected override void CopperEffect()
    {
        base.CopperEffect();

        fxObj.SetActive(true);
        SetEffect(0.5f);
    }

    protected void SetEffect(float rate)
    {
        AffixBaseAttribute affixBaseAttribute = new AffixBaseAttribute();
        affixBaseAttribute.minVal = affixBaseAttribute.maxVal = rate;
        // Each call replaces the rootSkill reference with a freshly built affix.
        rootSkill = new GridRoundThunderAtkAffix();
        rootSkill.SetAffixAttr(affixBaseAttribute);
        rootSkill.SetOwner(Hero.GetCurHero());
        rootSkill.SetTarget(null);

        Singleton2Mono<AudioManager>.GetInstance().PlayThunder();
    }

    /// <summary>
    /// Does nothing if no effect has set rootSkill yet.
    /// </summary>
    public void Stop()
    {
        if (rootSkill != null)
        {
            rootSkill.Suspend();
        }
    }
}
