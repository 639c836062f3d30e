/// <summary>
/// When a target is set, raises the hero's lvlMax by the applied value truncated to int.
/// </summary>
public class LevelIncAffix : AttributeAffixBase
{
	public LevelIncAffix()
	{
	}

	protected override void SetEffect(float val)
	{
		if (this.target != null)
		{
			Hero.GetCurHero().lvlMax += (int)val;
			UnityEngine.Debug.Log("GoldIncAffix trigger!");
		}
	}
}
