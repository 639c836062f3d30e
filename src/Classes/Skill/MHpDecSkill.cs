/// <summary>
/// Monster skill whose effect is an HpDecAffix created by GenerateAffix.
/// </summary>
public class MonsterHpDecSkill : MonsterSkillByAffixBase
{
    public MonsterHpDecSkill()
    {
    }

    public override void GenerateAffix()
    {
        this.affixSkill = new HpDecAffix();
    }
}
