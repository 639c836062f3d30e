/// <summary>
/// Prop skill that plays the flying-knife effect on a living ranged monster.
/// </summary>
public class FlyCutterSkill : PropSkillBase
{
    public override bool DoWork()
    {
        base.DoWork();

        // DoWork also rejects bosses, while CheckSkillCanEffectMonster rejects the whole boss
        // battle instead; both require the eRemote range mode.
        if (target != null && target.state != ActorState.eDied) {
            Monster monster = target as Monster;

            //增加判断：远程、boss
            if (monster.rangeMode == AttackRange.eRemote &&
                monster.monsterLvlType != MonsterLevelType.eBoss) {
                SkillFxManager.ShowFlyKnifeAttackFx(monster);

                return true;
            }
        }

        return false;
    }

    public override bool CheckSkillCanEffectMonster(Monster monster)
    {
        return monster != null &&
            monster.state != ActorState.eDied &&
            monster.rangeMode == AttackRange.eRemote &&
            !GameData.isBossBattle;
    }
}
