/// <summary>
/// Applies the run-wide effects of a chosen conquer type to global game state. InitByType first
/// turns away eNone and any type without a non-null entry in GameData.conquerBaseMap. It then
/// copies that entry's conquerFactor into GameOverUI. It switches on the type to change the game
/// mode, set ban flags, lower the current hero's maximum stats, or raise the coin, equipment and
/// runestone multipliers. Types with their own case are then stored as GameData.selectedConquer,
/// while types in the default branch change nothing but the factor.
/// </summary>
public class ConquerFactory
{
    public ConquerFactory()
    {
    }

    public static void InitByType(ConquerType type)
    {
        if (type == ConquerType.eNone
            || !GameData.conquerBaseMap.ContainsKey(type)
            || GameData.conquerBaseMap [type] == null)            
        {
            return;
        }
        
        // The factor is copied before the switch, so every accepted type sets it, including those
        // in the default branch.
        GameOverUI.conquerFactor = GameData.conquerBaseMap [type].conquerFactor;
        UnityEngine.Debug.Log("conquerfactor => " + GameOverUI.conquerFactor);        
        bool isUpdateStateFactor = false;                
        switch (type) {
            case ConquerType.eInfiniteMode:
                {
                    GameData.gameMode = GameMode.eInfinite;
                    break;
                }
            case ConquerType.eDownthrowMode:
                {
                    GameData.gameMode = GameMode.eDownthrow;
                    break;
                }
            case ConquerType.eLucky:
                {                                        
                    AffixSkillBase skill = new LuckyTotemAffix();
                    
                    AffixBaseAttribute attr = new AffixBaseAttribute();
                    // Setting both min and max to 2 gives the totem affix a fixed value of 2
                    // instead of a range.
                    attr.minVal = attr.maxVal = 2;
                    skill.SetAffixAttr(attr);
                    skill.SetOwner(Hero.GetCurHero());
                    skill.SetTarget(null);
                    break;
                }
            case ConquerType.eBanCarryover:
                {
                    GameData.isBanCarryover = true;
                    // Removes the hero type's cloned hp and magic bonus by passing their negatives
                    // as a max-stat change; with plus.hp of 30 the max hp change is -30.
                    HeroAttrClonePlus plus = HeroAttrClonePlus.GetPlusByHeroType(Hero.GetCurHero().heroType);
                    BaseAttribute attr = new BaseAttribute();
                    attr.hp = -plus.hp;
                    attr.magic = -plus.magic;
                    Hero.GetCurHero().AttrMaxEnhance(attr, true);
                    break;
                }
            case ConquerType.eBanAuxiliary:
                {
                    GameData.isBanAuxiliary = true;
                    break;
                }
            case ConquerType.eBanGodRef:
                {
                    GameData.isBanGodRef = true;
                    break;
                }
            case ConquerType.eFasterThanTime:
                {                        
                    break;
                }
            case ConquerType.eBanMagicDrop:
                {
                    GameData.isBanMagicDrop = true;
                    break;
                }
            case ConquerType.eAtkUpAndLifeRefDown:
                {
                    GameData.isAtkUpAndLifeDown = true;
                    BaseAttribute baseAttr = new BaseAttribute();
                    // Turns half the hero's current Hp into a max-hp cut: with Hp 100, baseAttr.hp
                    // goes from 0 to -50. The same type also doubles the equipment bonus factor.
                    baseAttr.hp -= Hero.GetCurHero().Hp / 2;
                    Hero.GetCurHero().AttrMaxEnhance(baseAttr, true);
                    GameData.equipBonusFactor = 2f;
                    break;
                }
            case ConquerType.eCoinBoost:	
                {
                    // Adds to the coin bonus instead of replacing it, so it stacks on whatever
                    // GameOverUI already holds.
                    GameOverUI.coinBonus += 4f;
                    break;
                }
            case ConquerType.eRunestoneBoost:	
                {
                    GameData.runestoneExtraDropMulti = 2;
                    break;
                }
            default:
                {
                    isUpdateStateFactor = true;
                    break;
                }
            }
            // Only types with their own case are recorded as selected; eFasterThanTime has an
            // empty case but is still recorded.
            if (!isUpdateStateFactor) {
                GameData.selectedConquer = type;
            }
        }
}
