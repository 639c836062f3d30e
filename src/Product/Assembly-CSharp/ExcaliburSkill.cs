/// <summary>
/// Prop skill that, on a living target not already under the petrochemical debuff, adds the
/// forced-be-hurt debuff and plays the sword effect; CheckSkillCanEffectMonster uses the same
/// petrochemical rule when picking targets.
/// </summary>
public class ExcaliburSkill : PropSkillBase
{
    public override bool DoWork()
    {
        base.DoWork();

        if (target != null && target.state != ActorState.eDied)
        {
            Monster monster = target as Monster;

            //增加判断：化学状态
            if (!monster.IsHasDebuffState(ActorDebuffState.ePetrochemical))
            {
                // Returns true only on this path; a missing, dead or petrified target falls
                // through to false.
                monster.AddDebuffState(ActorDebuffState.eForceBeHurted, true);
                SkillFxManager.ShowPropSwordSkillFx(monster);

                return true;
            }
        }

        return false;
    }

    public override bool CheckSkillCanEffectMonster(Monster monster)
    {
        return monster != null &&
            monster.state != ActorState.eDied &&
            !monster.IsHasDebuffState(ActorDebuffState.ePetrochemical);
    }
}
