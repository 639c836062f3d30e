/*
 * Gives the current hero an HpAffix fixed at 30, 20 or 10 for a gold, silver or copper rune stone.
 */
using UnityEngine;

public class LifeTempleAuxiliary : TempleAuxiliaryBase
{

	public LifeTempleAuxiliary()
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

    protected override void GoldEffect() {
        base.GoldEffect();
        SetEffect(30.0f);
    }

    protected override void SilverEffect() {
        base.SilverEffect();
        SetEffect(20.0f);
    }

    protected override void CopperEffect() {
        base.CopperEffect();
        SetEffect(10.0f);
    }

    /// <summary>
    /// minVal and maxVal are set equal so the affix has no range; the hero is both owner and
    /// target, and the affix shows as a buff.
    /// </summary>
    protected void SetEffect(float val) {
        AffixBaseAttribute attr = new AffixBaseAttribute();
        attr.minVal = attr.maxVal = val;
        HpAffix tempAffix = new HpAffix(true);
        tempAffix.isShowBuff = true;
        tempAffix.SetAffixAttr(attr);
        tempAffix.SetOwner(Hero.GetCurHero());
        tempAffix.SetTarget(Hero.GetCurHero());
    }
}
