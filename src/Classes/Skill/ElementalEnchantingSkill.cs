/// <summary>
/// Self-targeted prop that reapplies the static rootSkill to its owner. It fails while rootSkill is
/// null and resets rootSkill's rounds if it was already used. It then gives rootSkill a zero-cost
/// attribute lasting effectVal rounds, makes the owner both owner and target, and runs AutoWork
/// once.
/// </summary>
public class ElementalEnchantingSkill : PropSkillBase
{
    public static SkillBase rootSkill = null;

    public ElementalEnchantingSkill()
    {
        this.isTargetSelf = true;
    }

    public override bool DoWork()
    {
        base.DoWork();
        if (rootSkill == null)
        {
            return false;
        }
        if (rootSkill.CheckIsUsed())
        {
            rootSkill.ResetRound();
        }
        SkillBaseAttribute abAttr = new SkillBaseAttribute();
        abAttr.round = (int)attr.effectVal;
        abAttr.mpCost = 0;
        rootSkill.isSetReleaseState = false;
        rootSkill.SetSkillAttr(abAttr);
        rootSkill.SetOwner(owner);
        rootSkill.SetTarget(owner);
        rootSkill.AutoWork();
        return true;
    }
}
