/*
 * Gives the current hero an MpAffix fixed at 3, 2 or 1 for a gold, silver or copper rune stone.
 */
using UnityEngine;

public class ManaTempleAuxiliary : TempleAuxiliaryBase
{

	public ManaTempleAuxiliary()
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
        SetEffect(3);
    }

    protected override void SilverEffect() {
        base.SilverEffect();
        SetEffect(2);
    }

    protected override void CopperEffect() {
        base.CopperEffect();
        SetEffect(1);
    }

    /// <summary>
    /// Setting minVal and maxVal to the same value fixes the amount; the affix is owned by and
    /// aimed at the current hero and shown as a buff.
    /// </summary>
    protected void SetEffect(float val) {
        AffixBaseAttribute attr = new AffixBaseAttribute();
        attr.minVal = attr.maxVal = val;
        MpAffix tempAffix = new MpAffix(true);
        tempAffix.isShowBuff = true;
        tempAffix.SetAffixAttr(attr);
        tempAffix.SetOwner(Hero.GetCurHero());
        tempAffix.SetTarget(Hero.GetCurHero());
    }
}
