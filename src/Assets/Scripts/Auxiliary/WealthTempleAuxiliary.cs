/*
 * Gives the current hero a CoinBonusAffix fixed at 0.15, 0.1 or 0.05 for a gold, silver or copper
 * rune stone.
 */
using UnityEngine;

public class WealthTempleAuxiliary : TempleAuxiliaryBase
{

	public WealthTempleAuxiliary()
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
        SetEffect(0.15f);
    }

    protected override void SilverEffect() {
        base.SilverEffect();
        SetEffect(0.1f);
    }

    protected override void CopperEffect() {
        base.CopperEffect();
        SetEffect(0.05f);
    }

    /// <summary>
    /// Unlike the other temples, the affix is built with the parameterless constructor; minVal
    /// equals maxVal, and the hero is owner and target.
    /// </summary>
    protected void SetEffect(float val) {
        AffixBaseAttribute attr = new AffixBaseAttribute();
        attr.minVal = attr.maxVal = val;
        CoinBonusAffix tempAffix = new CoinBonusAffix();
        tempAffix.isShowBuff = true;
        tempAffix.SetAffixAttr(attr);
        tempAffix.SetOwner(Hero.GetCurHero());
        tempAffix.SetTarget(Hero.GetCurHero());
    }
}
