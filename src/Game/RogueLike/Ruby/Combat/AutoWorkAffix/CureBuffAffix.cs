/// <summary>
/// While active, the hero holds the restore-HP-by-soul state and the magic bar's max level is 20
/// lower. UnInit reverses both by the same amounts.
/// </summary>
public class CureBuffAffix : AffixSkillBase
{
	public CureBuffAffix()
	{
		this.isTargetSelf = true;
	}

	protected override bool Init()
	{
		base.Init();
		Hero.GetCurHero().AddBuffState(ActorBuffState.eRestoreHpBySoul);
		MagicBltUI.IncMaxLvl(-20);
		return true;
	}

	protected override void UnInit()
	{
		base.UnInit();
		Hero.GetCurHero().RemoveBuffState(ActorBuffState.eRestoreHpBySoul);
		MagicBltUI.IncMaxLvl(20);
	}
}
