/*
 * Prop skill that plays the magic gift effect on every living non-boss available monster without
 * the magic tag; the work lives in the static DoMagicGift, which needs no instance.
 */
using System.Collections.Generic;

public class MagicGiftExSkill : PropSkillBase
{
    public MagicGiftExSkill()
    {
        isTargetAll = true;
    }

    public override bool CheckIsTrigger(ref string tips)
    {
        if (!base.CheckIsTrigger(ref tips)) {
            return false;
        }

        if (GameData.GetAvailableMonsterList().Count <= 0) {
            tips = Localization.Get("ppc_no_available_monster");
            return false;
        }

        return true;
    }

    public override bool DoWork()
    {
        base.DoWork();

        DoMagicGift();

        return true;
    }

    public static void DoMagicGift()
    {
        List<Monster> monsters = GameData.GetAvailableMonsterList();

        for (int i = 0; i < monsters.Count; i++) {
            Monster monster = monsters[i];

            // The boss-battle check sits inside the loop, so in a boss battle the list is still
            // walked but nothing is shown; isHasMagicTag skips monsters that are already tagged.
            if (monster != null && !GameData.isBossBattle && monster.state != ActorState.eDied &&
                monster.monsterLvlType != MonsterLevelType.eBoss && !monster.isHasMagicTag) {
                SkillFxManager.ShowMagicGiftFx(monster);
            }
        }
    }
}
