/// <summary>
/// Prop skill that finishes a damaged non-boss monster by forcing a physical attack equal to its
/// current HP.
/// </summary>
public class PirateMacheteSkill : PropSkillBase
{
    public override bool DoWork()
    {
        base.DoWork();

        if (target != null && target.state != ActorState.eDied) {
            Monster monster = target as Monster;

            // An HP rate of exactly 1.0 means full HP and is rejected; for example, HP 25 of 100
            // gives a forced attack of 25.
            if (monster.monsterLvlType != MonsterLevelType.eBoss &&
                monster.HpRate != 1.0f) {
                monster.BeForcePhysicalAttacked(monster.Hp, false, false);

                return true;
            }
        }

        return false;
    }

    public override bool CheckSkillCanEffectMonster(Monster monster)
    {
        return monster != null &&
            monster.state != ActorState.eDied &&
            monster.monsterLvlType != MonsterLevelType.eBoss &&
            monster.HpRate != 1.0f;
    }
}
