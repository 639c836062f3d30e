/*
 * Venom trap that poisons the hero through one shared MPosionSkill.
 */
using UnityEngine;

public class VenomTrap : TrapBase
{
    /// <summary>
    /// Both statics are created on the first effective trigger and reused by every venom trap. Each
    /// trigger re-points the same skill at this trap's sprite and the current hero.
    /// </summary>
    protected static MPosionSkill rootSkill = null;
    protected static SkillBaseAttribute skillAttr = null;    

    protected override void Start()
    {
        base.Start();

        Hero hero = Hero.GetCurHero();
        // These buff states stop the effect, but base.Start has already recorded the trap and the
        // statistics.
        if (hero.IsHasBuffState(ActorBuffState.eAllImmune)
            || hero.IsHasBuffState(ActorBuffState.ePoisonImmune)
            || hero.IsHasBuffState(ActorBuffState.eDebuffAntiByProp))
        {
            return;
        }
        if (!IsImmune() && TrapEffective)
        {
            if (skillAttr == null)
            {
                skillAttr = new SkillBaseAttribute();
                skillAttr.mpCost = 0;
                // Poison settings are no mana cost, 3 rounds and value 2.
                skillAttr.round = 3;
                skillAttr.val = 2;
            }
		    if(rootSkill == null)
            {
                rootSkill = MonsterSkillImpBase.AddInst(MonsterActiveSkillType.ePoison, typeof(MPosionSkill)) as MPosionSkill;
            }            
            rootSkill.isTrap = true;
            rootSkill.SetSprite(trapSprite);
            rootSkill.SetSkillAttr(skillAttr);
            rootSkill.SetOwner(null);            
            rootSkill.SetTarget(Hero.GetCurHero());            

            Singleton2Mono<AudioManager>.GetInstance().PlayVenomTrapSound();
        }
        else
        {
            SkillFxManager.ShowAnimalTrap(gameObject);
        }
    }
}
