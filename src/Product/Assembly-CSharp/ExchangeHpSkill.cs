/// <summary>
/// Prop skill whose DoWork only runs the base step; eligibility excludes bosses, elites, all-immune
/// monsters and boss battles, and Exchange moves HP between two monsters.
/// </summary>
public class ExchangeHpSkill : PropSkillBase
{
    public override bool DoWork()
    {
        base.DoWork();
        return true;
    }

    public override bool CheckSkillCanEffectMonster(Monster monster)
    {
        return monster != null &&
            monster.state != ActorState.eDied &&
            !GameData.isBossBattle &&
            monster.monsterLvlType != MonsterLevelType.eBoss &&
            monster.monsterLvlType != MonsterLevelType.eElite &&
            !monster.IsHasBuffState(ActorBuffState.eAllImmune);
    }

    public void Exchange(Monster monster1, Monster monster2)
    {
        // The whole HP difference moves from one monster to the other: Hp 30 and 50 give -20, so
        // monster1 restores 20 and monster2 loses 20.
        int wasToHp = monster1.Hp - monster2.Hp;

        if (wasToHp > 0) {
            monster1.LoseHp(wasToHp);

            monster2.RestoreHp(wasToHp);
        } else if (wasToHp < 0) {
            monster1.RestoreHp(-wasToHp);

            monster2.LoseHp(-wasToHp);
        }
    }
}
