/// <summary>
/// Prop skill that plays the evil-book effect on a living target, offered only against monsters
/// with more HP than the current hero.
/// </summary>
public class KillerByHpSkill : PropSkillBase
{
    public KillerByHpSkill()
    {
        isTargetActive = false;
    }

    public override bool DoWork()
    {
        base.DoWork();

        if (target != null && target.state != ActorState.eDied) {
            SkillFxManager.ShowEvilBookFx(target);

            return true;
        }

        return false;
    }

    /// <summary>
    /// Strictly greater: monster HP 40 against hero HP 40 fails; elites stay eligible.
    /// </summary>
    public override bool CheckSkillCanEffectMonster(Monster monster)
    {
        return monster != null && monster.state != ActorState.eDied && !GameData.isBossBattle
            && monster.monsterLvlType != MonsterLevelType.eBoss
            && !monster.IsHasBuffState(ActorBuffState.eAllImmune) && monster.Hp > Hero.GetCurHero().Hp;
    }
}
