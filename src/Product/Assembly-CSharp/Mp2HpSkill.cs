/// <summary>
/// Self-target prop skill that converts all of the current hero's MP into HP at ten HP per point.
/// </summary>
public class Mp2HpSkill : PropSkillBase
{
    public Mp2HpSkill()
    {
        isTargetSelf = true;
    }

    public override bool DoWork()
    {
        base.DoWork();

        if (target != null && target.state != ActorState.eDied) {
            Hero hero = Hero.GetCurHero();

            int consMagic = hero.Mp;

            hero.LoseMagic(consMagic);

            // Example: 3 MP is spent for 30 HP; 0 MP gives nothing.
            hero.RestoreHp(consMagic * 10);

            SkillFxManager.ShowItemMagicWorm();

            return true;
        }

        return false;
    }
}
