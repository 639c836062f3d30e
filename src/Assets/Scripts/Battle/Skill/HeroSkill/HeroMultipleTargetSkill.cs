/*
 * Hits one to three distinct random visible monsters with a forced magical attack of full
 * main-hand damage and a random magic type. This happens once per activation.
 */
using UnityEngine;
using System.Collections.Generic;

public class HeroMultipleTargetSkill : SkillBase
{
    public HeroMultipleTargetSkill()
    {
        isTargetActive = true;
        isTargetSelf = true;
        isClearByLevel = true;
    }

    public override bool CheckIsTrigger(Actor actor)
    {
        //只要战场上还有可见的怪物便可触发
        if (GameData.GetAvailableMonsterList().Count <= 0)
        {
            return false;
        }

        return true;
    }

    public override bool DoWork()
    {
        if (!base.DoWork())
        {
            return false;
        }

        if (!isUsed)
        {
            DoAttack();
            isUsed = true;
        }

        return true;
    }

    protected void DoAttack()
    {
        //1.模拟技能造成的伤害
        int dmg = owner.GetFinalDmg(EquipSlot.eMainHand);

        //2.获取可用的怪物(1-3)
        List<Monster> tempMonsterList = GameData.GetAvailableMonsterList();

        int availableCount = tempMonsterList.Count;

        // The count is capped at 3 and then drawn from 1 to the cap. For example, 5 monsters give
        // a count of 1, 2 or 3, while 2 monsters give 1 or 2.
        availableCount = availableCount >= 3 ? 3 : availableCount;

        //3.可用怪物数量大于0则至少攻击1个怪物
        availableCount = availableCount > 0 ? Random.Range(1, availableCount + 1) : availableCount;

        AudioManager.GetInstance().PlayDragManSkillSound();

        for (int i = 0; i < availableCount; i++)
        {
            int index = Random.Range(0, tempMonsterList.Count);
            Monster monster = tempMonsterList[index];
            // Removing each pick from tempMonsterList keeps a monster from being chosen twice. A
            // dead pick still uses up one of the attacks.
            tempMonsterList.Remove(monster);

            if (monster != null && monster.state != ActorState.eDied)
            {
                MagicType magicType = (MagicType)Random.Range(1, 5);

                SkillFxManager.ShowDragManSkillFx(monster.transform.localPosition);
                monster.BeForceMagicalAttacked(dmg, magicType, false, false);
            }
        }
    }
}
