/// <summary>
/// Prop skill that instantly kills a living elite target: it shows the pocket-watch effect at the
/// target's local position, then switches the target to the died state.
/// </summary>
public class KillEliteMonsterSkill : PropSkillBase
{
    public override bool DoWork()
    {
        base.DoWork();

        if (target != null && target.state != ActorState.eDied &&
            (target as Monster).monsterLvlType == MonsterLevelType.eElite) {
            SkillFxManager.ShowPocketWatch(target.transform.localPosition);

            (target as Monster).ChangeState(ActorState.eDied, false);

            return true;
        }

        return false;
    }

    /// <summary>
    /// Same elite rule as DoWork, with boss battles also refused.
    /// </summary>
    public override bool CheckSkillCanEffectMonster(Monster monster)
    {
        return monster != null &&
            monster.state != ActorState.eDied &&
            !GameData.isBossBattle &&
            monster.monsterLvlType == MonsterLevelType.eElite;
    }
}
