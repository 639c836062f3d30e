/// <summary>
/// Prop skill that evens out HP rates between owner and target: the gap in rates is taken from the
/// higher side and restored to the lower side, then an achievement is unlocked.
/// </summary>
public class ExchangeHpRateSkill : PropSkillBase
{
    public override bool DoWork()
    {
        base.DoWork();

        if (target != null && target.state != ActorState.eDied &&
            !target.IsHasBuffState(ActorBuffState.eAllImmune)) {
            float diffHpRate = target.HpRate;

            float oldRate = owner.HpRate;

            // Example: owner rate 0.8 and target rate 0.3 give 0.5, so the owner loses 0.5 and the
            // target restores 0.5; equal rates change nothing.
            float wasToHp = oldRate - diffHpRate;

            if (wasToHp < 0) {
                owner.RestoreHp(-wasToHp);

                target.LoseHpEx(-wasToHp, 1);
            } else if (wasToHp > 0) {
                owner.LoseHpEx(wasToHp, 1);

                target.RestoreHp( wasToHp );
            }

            // 解锁生命值交换成就.
            SteamWork.GetInstance().UnlockAchievement(AchType.eACH69);

            return true;
        }

        return false;
    }

    public override bool CheckSkillCanEffectMonster(Monster monster)
    {
        return monster != null &&
            monster.state != ActorState.eDied &&
            !monster.IsHasBuffState(ActorBuffState.eAllImmune);
    }
}
