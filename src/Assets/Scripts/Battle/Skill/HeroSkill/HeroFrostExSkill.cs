/*
 * Builds on the frost skill. After the base Init stuns and freezes the target, this shows the
 * deep-freeze effect. On a live monster not yet tagged, it also sets the magic tag and swaps the
 * background sprite to match.
 */
using UnityEngine;

public class HeroFrostExSkill : HeroFrostSkill
{
    public HeroFrostExSkill() { }

    protected override bool Init()
    {
        if (!base.Init())
        {
            return false;
        }
        Monster monsterObj = target as Monster;
        SkillFxManager.ShowDeepFreezeSkill(monsterObj.transform.localPosition);

        if (monsterObj.state != ActorState.eDied && !monsterObj.isHasMagicTag)
        {
            monsterObj.isHasMagicTag = true;
            monsterObj.bgComponent.spriteName = MonsterBase.GetMonsterBgNameByType(monsterObj.monsterLvlType, monsterObj.IsDropMagic);
        }

        return true;
    }

    public override bool CheckSkillCanEffectMonster(Monster monster)
    {
        return CheckIsTrigger(monster);
    }
}
