/// <summary>
/// On Init the owner loses HP through LoseHpEx(1f, 1), and the magic bar is decreased by its full
/// current value. SetEffect raises the target's max HP by an integer amount.
/// </summary>
public class CombateDebuffAffix : AffixSkillBase
{
	public CombateDebuffAffix()
	{
		this.isTargetSelf = true;
	}

	protected override bool Init()
	{
		this.owner.LoseHpEx(1f, 1);
		MagicBltUI.DecreaseVal(MagicBltUI.MagicVal());
		return true;
	}

	protected override void UnInit()
	{
		base.UnInit();
	}

	protected void SetEffect(int val)
	{
		BaseAttribute baseAttribute = new BaseAttribute();
		baseAttribute.hp = val;
		this.target.AttrMaxEnhance(baseAttribute, true);
	}
}
