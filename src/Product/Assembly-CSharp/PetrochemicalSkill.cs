/// <summary>
/// Prop skill that petrifies one living, non-boss, non-immune target: it adds the petrochemical
/// debuff, refreshes its grids, reports it to RandomTask, removes its skills and affixes and turns
/// off its domain effect.
/// </summary>
public class PetrochemicalSkill : PropSkillBase
{
    public PetrochemicalSkill()
    {
        isTargetActive = false;
    }

    public override bool DoWork()
    {
        base.DoWork();

        if (target != null && target.state != ActorState.eDied &&
            (target as Monster).monsterLvlType != MonsterLevelType.eBoss &&
                !target.IsHasBuffState(ActorBuffState.eAllImmune)) {
            target.AddDebuffState(ActorDebuffState.ePetrochemical, true);

            GridWork.UpdateGrids((int)target.matrixPos.x,
                (int)target.matrixPos.y, true, false, false);

            RandomTask.SendMonsterPetrochemical((MonsterBase)target);

            target.RemoveAllSkills();

            target.RemoveAllAffix();

            // SetDomainEffect is called through the Monster cast, so it runs only when the cast
            // succeeds.
            Monster monster = target as Monster;

            if (monster != null) {
                monster.SetDomainEffect(false);
            }

            return true;
        }

        return false;
    }

    /// <summary>
    /// Eligibility also refuses key holders and every monster during a boss battle.
    /// </summary>
    public override bool CheckSkillCanEffectMonster(Monster monster)
    {
        return monster != null && monster.state != ActorState.eDied && !GameData.isBossBattle &&
            !monster.isHasKey && !monster.IsHasBuffState(ActorBuffState.eAllImmune);
    }
}
