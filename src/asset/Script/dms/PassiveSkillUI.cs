/// <summary>
/// 被动技能
/// </summary>
public class PassiveSkillUI : SkillUIBase 
{
    //当前被动技能
    protected static AffixSkillBase currentSkill = null;
    //当前技能类型
    protected static PassiveSkillType currentType;
    //当前活动技能插槽数量
	protected static int slotNums;	
	/// <summary>
	/// Clears the stored skill and type; slotNums is left as it is.
	/// </summary>
	public static void Uninit() 
    {
        currentSkill = null;
        currentType = PassiveSkillType.eUnknow;
	}

    /// <summary>
    /// 刷新被动技能
    /// </summary>
	public static void CheckPassiveSkill()
	{
        // Rebuilds the passive skill from the current hero's passive attribute. The factory makes
        // the affix by type, and id, detail and name are copied into a fresh base attribute. The
        // hero is always the owner and is the target only when the affix targets itself.
        Hero curHero = Hero.GetCurHero();
        if (curHero == null) return;
        HeroPassiveSkillAttribute attr = curHero.passiveSkill;
        if (attr != null)
        {
            AffixSkillBase affix = HeroPassiveSkillFactory.GenerateByType(attr.type);
            if (affix != null)
            {
                AffixBaseAttribute baseAttr = new AffixBaseAttribute();
                baseAttr.id = attr.id;
                baseAttr.affixDetail = attr.detail;
                baseAttr.affixName = attr.name;
                affix.SetAffixAttr(baseAttr);
                affix.SetOwner(curHero);
                if (affix.isTargetSelf)
                {
                    affix.SetTarget(curHero);
                }
                currentSkill = affix;
            }

            // Set even when the factory returned null, in which case currentSkill still holds
            // whatever it held before.
            currentType = attr.type;
        }
	}

    public override void OnLeftClick()
    {
       
    }

    public override void OnRightClick()
    {
        Hero curHero = Hero.GetCurHero();
        if (curHero == null) return;
        // Shows the tooltip from the hero's passive attribute directly, not from currentSkill.
        CommonTooltip.Instance.ShowSkillTip(true, curHero.passiveSkill.name,
            curHero.passiveSkill.detail,
            curHero.passiveSkill.normalSprite,
            false, 0);
    }
}
