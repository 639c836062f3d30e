/*
 * Temple whose gold, silver and copper effects all call GenerateEffect, so the rune stone's tier
 * makes no difference. Stop suspends rootSkill when one has been set.
 */
using UnityEngine;

public class TotemAuxiliary : TempleAuxiliaryBase
{
    protected AffixSkillBase rootSkill = null;

	public TotemAuxiliary()
	{
	}

    protected override void Start()
    {
        base.Start();
    }

    public override void OnLeftClick()
    {
        base.OnLeftClick();
    }

    protected override void GoldEffect()
    {
        base.GoldEffect();
        GenerateEffect();
    }

    protected override void SilverEffect() {
        base.SilverEffect();
        GenerateEffect();
    }

    protected override void CopperEffect() {
        base.CopperEffect();
        GenerateEffect();
    }

    protected void GenerateEffect()
    {
    }

    public void Stop()
    {
        if (rootSkill != null)
        {
            rootSkill.Suspend();
        }
    }
}
