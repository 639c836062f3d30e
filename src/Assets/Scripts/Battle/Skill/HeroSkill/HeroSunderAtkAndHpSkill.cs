/*
 * Selects one ordinary monster and hands it to SkillFxManager.ShowButcherCutdownFx, once per
 * activation. Bosses, elites, fully immune monsters and any target in a boss battle are excluded.
 * CheckSkillCanEffectMonster also returns false once the skill has been used.
 */
using UnityEngine;

public class HeroSunderAtkAndHpSkill : MultiTargetsSkillBase
{
    public HeroSunderAtkAndHpSkill() { }

    public override bool CheckIsTrigger(Actor actor)
    {
        if ((actor as Monster).monsterLvlType == MonsterLevelType.eBoss ||
            (actor as Monster).monsterLvlType == MonsterLevelType.eElite ||
            (actor as Monster).IsHasBuffState(ActorBuffState.eAllImmune) ||
            GameData.isBossBattle)
        {
            return false;
        }

        return base.CheckIsTrigger(actor);
    }

    public override bool DoWork()
    {
        if (!base.DoWork())
        {
            return false;
        }

        if (!isUsed)
        {
            isUsed = true;
            SetEffect();
        }

        return true;
    }

    protected void SetEffect()
    {
        SkillFxManager.ShowButcherCutdownFx(target);
    }

    public override bool CheckSkillCanEffectMonster(Monster monster)
    {
        return CheckIsTrigger(monster) && !isUsed;
    }
}
