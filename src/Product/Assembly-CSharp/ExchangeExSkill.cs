/// <summary>
/// Prop skill that plays the HP-and-attack exchange effect on a living target without the
/// all-immune buff; eligible targets are non-boss monsters outside boss battles.
/// </summary>
public class ExchangeExSkill : PropSkillBase
{
    public override bool DoWork()
    {
        base.DoWork();

        if (target != null && target.state != ActorState.eDied &&
            !target.IsHasBuffState(ActorBuffState.eAllImmune))
        {
            // DoWork returns true on both paths, so a skipped effect still counts as a use.
            SkillFxManager.ShowExChangeHpAndAtkFx(target);
            return true;
        }

        return true;
    }

    public override bool CheckSkillCanEffectMonster(Monster monster)
    {
        return monster != null &&
            monster.state != ActorState.eDied &&
            !GameData.isBossBattle &&
            monster.monsterLvlType != MonsterLevelType.eBoss &&
            !monster.IsHasBuffState(ActorBuffState.eAllImmune);
    }
}
