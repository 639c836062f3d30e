/*
 * Gives the current hero an MFAffix fixed at 60, 40 or 20 for a gold, silver or copper rune stone.
 */
using UnityEngine;

public class LuckyTempleAuxiliary : TempleAuxiliaryBase
{

	public LuckyTempleAuxiliary()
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
        SetEffect(60);
    }

    protected override void SilverEffect()
    {
        base.SilverEffect();
        SetEffect(40);
    }

    protected override void CopperEffect()
    {
        base.CopperEffect();
        SetEffect(20);
    }

    /// <summary>
    /// Equal min and max make the value exact; owner and target are both the current hero, and
    /// isShowBuff makes the affix visible as a buff.
    /// </summary>
    protected void SetEffect(float val)
    {
        AffixBaseAttribute attr = new AffixBaseAttribute();
        attr.minVal = attr.maxVal = val;
        MFAffix tempAffix = new MFAffix(true);
        tempAffix.isShowBuff = true;
        tempAffix.SetAffixAttr(attr);
        tempAffix.SetOwner(Hero.GetCurHero());
        tempAffix.SetTarget(Hero.GetCurHero());
    }
}
