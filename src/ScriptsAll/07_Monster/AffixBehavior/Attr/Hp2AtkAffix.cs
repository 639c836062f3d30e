/// <summary>
/// 以生命值计算伤害词缀
/// </summary>
public class Hp2AtkAffix : AttributeAffixBase
{
    public Hp2AtkAffix(bool autoRefresh = false)
    {
        isAutoRefresh = autoRefresh;
    }
    /// <summary>
    /// 初始化
    /// </summary>
    /// <returns></returns>
    protected override bool Init()
    {
        base.Init();
        int value = ((MonsterBase)owner).GetDamgeVal();
        // Computed once at Init, not when the hero's Hp changes later; e.g. hero Hp 120 and owner
        // damage 15 give dmgExtra 105, and a hero with less Hp than the damage gives a negative
        // value.
        int atkExtra = Hero.GetCurHero().Hp - value;
        BaseAttribute attr = new BaseAttribute();
        attr.extAttr.dmgExtra = atkExtra;
        // The isAutoRefresh flag from the constructor is passed through here.
        owner.AttrMaxEnhance(attr, isAutoRefresh);
        owner.AddBuffState(ActorBuffState.eEliteHp2Atk);
        return true;
    }
}
