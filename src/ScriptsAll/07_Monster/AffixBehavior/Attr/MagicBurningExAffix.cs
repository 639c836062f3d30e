/// <summary>
/// 焚魔词缀（现在是扣除固定数量的魔法值，比如沉默词缀，消耗固定数量的扣魔攻击）
/// </summary>
public class MagicBurningExAffix : CombatAttackAffixBase
{
    public MagicBurningExAffix()
    {

    }
    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }
        // The effect plays only while the target still has Mp.
        if (target.Mp > 0)
        {
            SkillFxManager.ManaFly(SkillFxManager.GetHeroManaFlyPosition(target as Hero),
                owner.transform.localPosition, false);
        }
        // The Mp lost is the fixed affectVal truncated to int, e.g. 12.7 removes 12.
        target.LoseMagic((int)affectVal);
        return true;
    }
}
