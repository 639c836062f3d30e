/*
 * Poison from monsters or traps. MonsterPoisonSkill registers an MPosionSkill under its skill type
 * and hands it the monster's avatar sprite. Targets with poison, all or prop debuff immunity
 * ignore the poison. Otherwise each call records the hero's possible cause of death from that
 * sprite, the first application snapshots base damage, and later calls deal dmgBase times
 * overlapCount minus debuffVal as poison damage. ForceUninit resets the instance stored under
 * ePoison and clears the poison debuff.
 */
using UnityEngine;

public class MonsterPoisonSkill : MonsterSkillBySkillBase
{
    public MonsterPoisonSkill()
    {
        this.isNeedAtk = true;
    }

    public override void GenerateSkill()
    {
        skill = MonsterSkillImpBase.AddInst(attr.skillType, typeof(MPosionSkill));
		(skill as MPosionSkill).SetSprite((this.owner as Monster).avatarComponent);
    }
}

public class MPosionSkill : MonsterSkillImpBase
{
    /// <summary>
    /// When true, death is attributed to a venom trap instead of the owner monster.
    /// </summary>
    public bool isTrap = false;
    protected int dmgBase;
    protected UISprite  displaySprite;
    /// <summary>
    /// Static amount subtracted from every poison tick, shared by all instances.
    /// </summary>
    public static int debuffVal = 0;

    public MPosionSkill()
    {
        this.isTargetActive = true;
        this.isClearByLevel = true;
    }

    public void SetSprite(UISprite sprite)
    {
        displaySprite = sprite;
    }

    public override bool DoWork()
    {
        if (!base.DoWork())
        {
            return false;
        }
        if (target.IsHasBuffState(ActorBuffState.ePoisonImmune) ||
            target.IsHasBuffState(ActorBuffState.eAllImmune) ||
            target.IsHasBuffState(ActorBuffState.eDebuffAntiByProp))
        {
            return false;
        }
        // The cause of death is recorded on every call before any damage, so displaySprite must
        // already be set.
        if (isTrap)
        {
            GameData.SetHeroDieByTrap(displaySprite.atlas, displaySprite.spriteName, (int)HeroDafaultSpriteID.ePoison, HeroDieType.eTrapVenom);
        }
        else
        {
			GameData.SetHeroDieByMonster(displaySprite.atlas, displaySprite.spriteName,this.owner as Monster);
        }
        if (!this.isUsed && !this.isOverlap)
        {
            // Without an owner, attr.val itself becomes the base damage.
            if (owner == null)
            {
                dmgBase = (int)attr.val;
            }
            else
            {
                dmgBase = owner.GetFinalDmg(EquipSlot.eUnknow);
            }
            this.isUsed = true;
            BuffManagerBase.GetInstance().setDeBuff(ActorDebuffState.ePoison, overlapCount);
            return true;
        }
        if (this.isOverlap & !this.isUsed)
        {
            if (owner == null)
            {
                dmgBase = (int)attr.val;
            }
            else
            {
                dmgBase = owner.GetFinalDmg(EquipSlot.eUnknow);
            }
            BuffManagerBase.GetInstance().setDeBuff(ActorDebuffState.ePoison, overlapCount);
            this.isUsed = true;
        }
        else
        {
            SetEffect();
        }
        return true;
    }

    protected void SetEffect()
    {
        // With dmgBase 8, overlapCount 3 and debuffVal 5, the tick is 8 * 3 - 5 = 19.
        int val = dmgBase * overlapCount - debuffVal;
        target.BeMagicalAttacked(val, MagicType.ePoison, false, true);
    }

    public override void EndWork()
    {
        BuffManagerBase.GetInstance().setDeBuff(ActorDebuffState.ePoison, 0);
        if (currentRound >= 0)
        {
            ForceUninit();
        }
    }

    /// <summary>
    /// Finds the skill by the ePoison key rather than by this instance, and does nothing if none is
    /// registered.
    /// </summary>
    public static void ForceUninit()
    {
        if (MonsterSkillImpBase.skillMap.ContainsKey(MonsterActiveSkillType.ePoison))
        {
            MonsterSkillImpBase skill = MonsterSkillImpBase.skillMap[MonsterActiveSkillType.ePoison];
            skill.ResetRound();
            BuffManagerBase.GetInstance().setDeBuff(ActorDebuffState.ePoison, 0);
        }
    }
}
