/// <summary>
/// Prop skill that strips one monster target: it plays the black fire sword effect, removes all its
/// skills and affixes, marks it with the all-affix-lose debuff, then runs GameData.EventWork.
/// Triggering needs a non-boss battle with at least one available monster.
/// </summary>
public class LoseAffixSkill : PropSkillBase
{
    public LoseAffixSkill()
    {
    }

    public override bool CheckIsTrigger(ref string tips)
    {
        // During a boss battle this returns false without setting a tip.
        if (!base.CheckIsTrigger(ref tips) || GameData.isBossBattle) {
            return false;
        }

        if (GameData.GetAvailableMonsterList().Count <= 0) {
            tips = Localization.Get("ppc_no_available_monster");
            return false;
        }

        return true;
    }

    public override bool DoWork()
    {
        base.DoWork();

        Monster monster = target as Monster;

        // The eAllAffixLose check keeps an already stripped monster from being stripped again.
        if (monster != null && monster.state != ActorState.eDied &&
            monster.monsterLvlType != MonsterLevelType.eBoss &&
            monster.monsterLvlType != MonsterLevelType.eElite &&
            !monster.IsHasDebuffState(ActorDebuffState.eAllAffixLose)) {
            SkillFxManager.ShowBlackFireSword(monster.transform.localPosition);

            monster.RemoveAllSkills();

            monster.RemoveAllAffix();

            monster.AddDebuffState(ActorDebuffState.eAllAffixLose, true);
        }

        // EventWork runs and true is returned whether or not the target qualified.
        GameData.EventWork();

        return true;
    }

    public override bool CheckSkillCanEffectMonster(Monster monster)
    {
        return monster != null && monster.state != ActorState.eDied && !GameData.isBossBattle
            && monster.monsterLvlType != MonsterLevelType.eBoss
            && monster.monsterLvlType != MonsterLevelType.eElite &&
            !monster.IsHasBuffState(ActorBuffState.eAllImmune);
    }
}
