/// <summary>
/// Adds an intelligence shift of affectVal on top of the magic shift from its base. Init applies
/// the shift only if the base Init succeeded, and UnInit undoes the base effect before the
/// intelligence.
/// </summary>
public class MagicDebuffOutAffix : MagicDebuffAffix
{
	public MagicDebuffOutAffix()
	{
	}

	protected override bool Init()
	{
		if (!base.Init())
		{
			return false;
		}
		this.SetEffectEx((int)this.affectVal);
		return true;
	}

	protected override void UnInit()
	{
		base.UnInit();
		this.SetEffectEx((int)(-1f * this.affectVal));
	}

	protected void SetEffectEx(int val)
	{
		BaseAttribute baseAttribute = new BaseAttribute();
		baseAttribute.intelligence = val;
		this.target.AttrMaxEnhance(baseAttribute, true);
	}
}
