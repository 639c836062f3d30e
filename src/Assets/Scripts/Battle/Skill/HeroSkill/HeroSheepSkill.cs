/*
 * Turns a single ordinary monster into a sheep, once per activation.
 */
using UnityEngine;

public class HeroSheepSkill : MultiTargetsSkillBase
{

    public HeroSheepSkill()
    {

    }

    /// <summary>
    /// 检测技能触发时机
    /// </summary>
    public override bool CheckIsTrigger(Actor actor)
    {
        // Excludes bosses, elites, monsters that are already sheep or immune to everything, and
        // every target during a boss battle.
        if ((actor as Monster).monsterLvlType == MonsterLevelType.eBoss ||
            (actor as Monster).monsterLvlType == MonsterLevelType.eElite ||
            (actor as Monster).IsHasDebuffState(ActorDebuffState.eSheep) ||
            (actor as Monster).IsHasBuffState(ActorBuffState.eAllImmune) || 
            GameData.isBossBattle)
        {
            return false;
        }

        return base.CheckIsTrigger(actor);
    }

    public override bool DoWork()
    {
        if (!base.DoWork())
        {
            return false;
        }

        if (!isUsed)
        {
            isUsed = true;
            SetEffect();
        }

        return true;
    }

    /// <summary>
    /// Applies -50% attack and HP rates, strips all armor, adds the sheep debuff, removes skills
    /// and affixes, and swaps the avatar. target is used as an Actor for everything except the
    /// avatar name, which needs a Monster.
    /// </summary>
    protected void SetEffect()
    {
        //1.一次性修改怪物的各种属性
        BaseAttribute tempAttr = new BaseAttribute();

        tempAttr.extAttr.atkRate = -0.5f;
        tempAttr.extAttr.hpRate = -0.5f;

        target.AttrMaxEnhance(tempAttr, true);

        //一次性移除怪物护甲
        target.LoseArmorByRate(1f);

        //设置绵羊BUFF
        target.AddDebuffState(ActorDebuffState.eSheep, true);

        //移除所有技能
        target.RemoveAllSkills();

        //移除所有词缀
        target.RemoveAllAffix();

        //修改怪物外形为绵羊
        Monster monsterObj = target as Monster;
        if (monsterObj != null)
        {
            monsterObj.AvatarName = "monster_sheep";
        }

        //技能特效――变身烟雾特效
        SkillFxManager.ShowSheepSmokeFX(target.transform.localPosition);
    }

    public override bool CheckSkillCanEffectMonster(Monster monster)
    {
        // Also returns false once the skill has been used, so one instance affects only one
        // monster.
        return CheckIsTrigger(monster) && !isUsed;
    }
}
