/// <summary>
/// Maps a monster's configured ball skill type to a self-targeted enchanting skill that carries the
/// matching magic element. When used, that skill switches its owner into magic attack mode with the
/// element. The owner's enchanting flag makes this switch happen only once. GenerateSkill must run
/// before the skill exists.
/// </summary>
public class MonsterElemetalEnchantingSkill : MonsterSkillBySkillBase
{
    public MonsterElemetalEnchantingSkill()
    {
    }

    public override void GenerateSkill()
    {
        // Any skill type other than the four listed assigns no skill.
        switch (attr.skillType)
        {
            case MonsterActiveSkillType.eFireBall:
                skill = new MEnchantingSkill(MagicType.eFire);
                break;
            case MonsterActiveSkillType.eThunderBall:
                skill = new MEnchantingSkill(MagicType.eThunder);
                break;
            case MonsterActiveSkillType.eIceBall:
                skill = new MEnchantingSkill(MagicType.eFrost);
                break;
            case MonsterActiveSkillType.ePoisonBall:
                skill = new MEnchantingSkill(MagicType.ePoison);
                break;
        }
    }
}

public class MEnchantingSkill : SkillBase
{
    protected MagicType magicType;

    public MEnchantingSkill(MagicType type)
    {
        this.isTargetActive = true;
        this.isTargetSelf = true;
        this.magicType = type;
    }

    public override bool DoWork()
    {
        if (!this.isUsed)
        {
            this.isUsed = true;
        }
        // isUsed is already set even when the base check fails and the method returns false.
        if (!base.DoWork())
        {
            return false;
        }
        // The owner's flag stops repeated uses from pushing the same attack mode again.
        if (!this.owner.isEnchanting)
        {
            this.owner.isEnchanting = true;
            this.owner.AttackModePush(AttackMode.eMagicAttack, magicType);
        }
        return true;
    }
}
