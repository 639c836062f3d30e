/// <summary>
/// Prop skill that plays the kill-by-attack effect on a living target; the eligibility check
/// decides which monsters can be picked.
/// </summary>
public class KillerByAtkSkill : PropSkillBase
{
    public KillerByAtkSkill()
    {
        isTargetActive = false;
    }

    public override bool DoWork()
    {
        base.DoWork();

        if (target != null && target.state != ActorState.eDied) {
            SkillFxManager.ShowKillByAtkFx(target);

            return true;
        }

        return false;
    }

    /// <summary>
    /// Qualifies only if the monster's final damage exceeds the hero's HP: damage 12 against HP 10
    /// qualifies, 10 against 10 does not; bosses, elites, immune monsters and boss battles are
    /// excluded.
    /// </summary>
    public override bool CheckSkillCanEffectMonster(Monster monster)
    {
        return monster != null && monster.state != ActorState.eDied && !GameData.isBossBattle
            && monster.monsterLvlType != MonsterLevelType.eBoss
            && monster.monsterLvlType != MonsterLevelType.eElite
            && !monster.IsHasBuffState(ActorBuffState.eAllImmune)
            && monster.GetFinalDmg(EquipSlot.eUnknow) > Hero.GetCurHero().Hp;
    }
}
