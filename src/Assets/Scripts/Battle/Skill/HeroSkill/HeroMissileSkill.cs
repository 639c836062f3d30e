/*
 * Fires a series of magic missiles at random visible monsters. DoWork starts ShowFx on the owner
 * once per activation. The coroutine fires one missile every 0.2 s and hands each hit to
 * SkillFxManager.ShowMissileSkillFx.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class HeroMissileSkill : SkillBase
{
    public HeroMissileSkill()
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
        owner.StartCoroutine(ShowFx());
    }

    private IEnumerator ShowFx()
    {
        // Each missile carries 30% of main-hand damage, rounded up. For example, 20 gives 6, and
        // with a GetSkullCount of 2 there are 5 missiles.
        int dmg = Mathf.CeilToInt(0.3f * owner.GetFinalDmg(EquipSlot.eMainHand));

        int skullCount = (3 + GameData.GetSkullCount());

        List<Monster> availableList = GameData.GetAvailableMonsterList();

        for (int i = 0; i < skullCount; i++)
        {
            if (availableList.Count <= 0)
            {
                break;
            }

            // Targets are drawn, with repeats, from a list taken once at the start. A dead pick is
            // skipped with no wait and no replacement shot.
            int index = Random.Range(0, availableList.Count);
            Actor monster = availableList[index];
            if (monster != null && monster.state != ActorState.eDied)
            {
                // 1: 生成魔法属性  MagicType
                MagicType magicType = (MagicType)Random.Range(1, 5);
                // Random.Range(0, 10) yields 0 to 9, five of which are even, so isInverse is true
                // half the time. The magic type is 1 to 4.
                bool isInverse = (Random.Range(0, 10) % 2 == 0);
                yield return new WaitForSeconds(0.2f);
                SkillFxManager.ShowMissileSkillFx(owner, monster, dmg, magicType, isInverse);
            }
        }
    }
}
