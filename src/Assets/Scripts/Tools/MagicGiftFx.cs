/*
 * At animation end, a living monster without the tag gets it, and its background sprite is
 * recomputed from its level type and IsDropMagic. Monsters already tagged are skipped.
 */
using UnityEngine;

// 不稳定水晶：怪物获得魔力标记，死亡时掉落魔力
public class MagicGiftFx : SpriteAniWorkBase
{
    protected override void EndWork()
    {
        base.EndWork();
        Monster monster = target as Monster;
        if (monster != null && monster.state != ActorState.eDied && !monster.isHasMagicTag)
        {
            monster.isHasMagicTag = true;
            monster.bgComponent.spriteName = MonsterBase.GetMonsterBgNameByType(monster.monsterLvlType, monster.IsDropMagic);
        }
        NGUITools.Destroy(gameObject);
    }
}
