/*
 * Marks the owner with the undead buff state and plays a scripted fire-rain sequence that ends in
 * fire damage to every live visible monster. Init adds the buff and starts ShowFx as a coroutine
 * on the owner. The coroutine spawns effect objects, pulls six fireballs inward with iTween,
 * bursts them outward along paths from GenerateRandomPath, and only then deals damage.
 * CheckIsTrigger lets the skill fire only while the available monster list is not empty, and
 * EndWork removes the undead state again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class HeroFireRainSkill : SkillBase
{
    public HeroFireRainSkill()
    {
        isTargetActive = true;
        isTargetSelf = true;
        isClearByLevel = true;

        buffType = BuffType.eBuff;
    }

    /// <summary>
    /// 英雄火雨技能
    /// </summary>
    /// <returns>true:技能效果触发;false:技能效果不被触发</returns>
    public override bool CheckIsTrigger(Actor actor)
    {
        //检测怪物网格数量
        if (GameData.GetAvailableMonsterList().Count <= 0)
        {
            // With no visible monsters there is nothing to hit, so the skill is not triggered.
            return false;
        }

        return true;
    }

    protected override bool Init()
    {
        if (!base.Init())
        {
            return false;
        }

        //添加亡灵BUFF
        owner.AddBuffState(ActorBuffState.eUndead);

        // No damage is applied here; it is dealt at the very end of ShowFx, so it lands after the
        // animation.
        SetEffect();

        if (!isUsed)
        {
            isUsed = true;
        }

        return true;
    }

    /// <summary>
    /// 显示火雨技能显示效果
    /// </summary>
    private IEnumerator ShowFx()
    {
        // Everything, including the damage at the end, sits inside this null check, so with no
        // battle layer the skill shows nothing and deals no damage.
        GameObject battleLayer = Hero.GetCurHero().battleLayer3;
        if (battleLayer != null)
        {
            // The array is read at indexes 0 to 3: two soul effects, one fireball prefab that is
            // cloned six times, and the explosion.
            GameObject[] instObjects = SkillFxManager.GetFireRainFxObj();

            GameObject soulObj1 = GameObject.Instantiate(instObjects[0]) as GameObject;
            soulObj1.transform.parent = battleLayer.transform;
            soulObj1.transform.localPosition = Vector3.zero;
            soulObj1.transform.localScale = Vector3.one;

            GameObject soulObj2 = GameObject.Instantiate(instObjects[1]) as GameObject;
            soulObj2.transform.parent = battleLayer.transform;
            soulObj2.transform.localPosition = new Vector3(GameMacro.HeroPosition.x, GameMacro.HeroPosition.y, 0);
            soulObj2.transform.localScale = Vector3.one;

            AudioManager.GetInstance().PlayFireRain1();

            // The waits are 1.0, 0.2, 0.3 and 0.6 seconds, so damage lands 2.1 seconds after the
            // coroutine starts.
            yield return new WaitForSeconds(1.0f);

            GameObject fireball1 = GameObject.Instantiate(instObjects[2]) as GameObject;
            fireball1.transform.parent = battleLayer.transform;
            // The six fireballs start about 72 to 86 units from the centre: (0, ±72) above and
            // below it and (±76, ±40) on the four diagonals.
            fireball1.transform.localPosition = new Vector3(0, 72f, 0);
            fireball1.transform.localScale = Vector3.one;

            GameObject fireball2 = GameObject.Instantiate(instObjects[2]) as GameObject;
            fireball2.transform.parent = battleLayer.transform;
            fireball2.transform.localPosition = new Vector3(0, -72f, 0);
            fireball2.transform.localScale = Vector3.one;

            GameObject fireball3 = GameObject.Instantiate(instObjects[2]) as GameObject;
            fireball3.transform.parent = battleLayer.transform;
            fireball3.transform.localPosition = new Vector3(76, 40f, 0);
            fireball3.transform.localScale = Vector3.one;

            GameObject fireball4 = GameObject.Instantiate(instObjects[2]) as GameObject;
            fireball4.transform.parent = battleLayer.transform;
            fireball4.transform.localPosition = new Vector3(-76, -40f, 0);
            fireball4.transform.localScale = Vector3.one;

            GameObject fireball5 = GameObject.Instantiate(instObjects[2]) as GameObject;
            fireball5.transform.parent = battleLayer.transform;
            fireball5.transform.localPosition = new Vector3(76, -40f, 0);
            fireball5.transform.localScale = Vector3.one;

            GameObject fireball6 = GameObject.Instantiate(instObjects[2]) as GameObject;
            fireball6.transform.parent = battleLayer.transform;
            fireball6.transform.localPosition = new Vector3(-76, 40f, 0);
            fireball6.transform.localScale = Vector3.one;

            GameObject[] fireballs = new GameObject[] { fireball1, fireball2, fireball3, fireball4, fireball5, fireball6 };

            AudioManager.GetInstance().PlayFireRain2();

            yield return new WaitForSeconds(0.2f);

            for (int i = 0; i < fireballs.Length; i++)
            {
                // Each fireball moves in local space to the layer origin in 0.3 s, which matches
                // the next wait, so all six meet just as the explosion is spawned.
                iTween.MoveTo(fireballs[i], iTween.Hash("position", Vector3.zero, "time", 0.3f, "islocal", true, "easeType", iTween.EaseType.linear));

            }

            yield return new WaitForSeconds(0.3f);

            GameObject boomObj = GameObject.Instantiate(instObjects[3]) as GameObject;
            boomObj.transform.parent = battleLayer.transform;
            boomObj.transform.localPosition = Vector3.zero;
            boomObj.transform.localScale = Vector3.one;

            // The soul effects are removed only after the fireballs have converged.
            NGUITools.Destroy(soulObj1);
            NGUITools.Destroy(soulObj2);

            for (int i = 0; i < fireballs.Length; i++)
            {
                // Each fireball then flies from the centre to a random point with x in -114..113
                // and y in -86..85, because integer Range excludes its maximum. It passes through
                // 1 to 4 random bends placed 25 to 75 units off the straight line. movetopath
                // false skips an extra leg to the path start, which is already the centre.
                iTween.MoveTo(fireballs[i], iTween.Hash("path", GenerateRandomPath(Vector3.zero, new Vector3(Random.Range(-114, 114), Random.Range(-86, 86), 0), Random.Range(1, 5), 50f), "islocal", true, "movetopath", false, "time", 0.4, "easetype", iTween.EaseType.linear));
            }

            AudioManager.GetInstance().PlayFireRain3();

            yield return new WaitForSeconds(0.6f);

            //模拟技能造成的伤害
            int dmg = Mathf.CeilToInt(owner.LostHp * 0.3f) + owner.GetFinalDmg(EquipSlot.eMainHand);
            // The list is fetched again after the animation, so it reflects the monsters present
            // at impact; dead ones are skipped below.
            List<Monster> availableList = GameData.GetAvailableMonsterList();
            for (int i = 0; i < availableList.Count; i++)
            {
                Monster item = availableList[i];
                if (item != null && item.state != ActorState.eDied)
                {
                    item.BeMagicalAttacked(dmg, MagicType.eFire, false, true);
                }
            }
        }

    }

    /// <summary>
    /// 生成碎片路径
    /// </summary>
    private Vector3[] GenerateRandomPath(Vector3 startPos, Vector3 endPos, int point, float maxDistance)
    {
        // Builds point + 2 positions from startPos to endPos. Each inner point lies on the line
        // perpendicular to the segment through a point partway along it, pushed to a random side
        // by a random distance.
        Vector3[] path = new Vector3[2 + point];

        float xDis = endPos.x - startPos.x;
        float yDis = endPos.y - startPos.y;

        path[0] = startPos;
        path[path.Length - 1] = endPos;

        for (int i = 1; i < path.Length - 1; i++)
        {
            // Fractions are i / (point + 2). For point = 2 the inner points sit at 0.25 and 0.5 of
            // the way, which leaves a double-length gap before endPos.
            float tempRate = (float)i / (float)path.Length;
            // (-1)^k with k in 0..9 picks each sign with equal chance. The magnitude is 0.5 to 1.5
            // times maxDistance, which is 25 to 75 for the 50 that ShowFx passes.
            float tempR = Mathf.Pow(-1f, UnityEngine.Random.Range(0, 10)) * maxDistance * UnityEngine.Random.Range(0.5f, 1.5f);

            //开始位置向结束位置移动「tempRate」比重
            Vector3 tempCenterPos = new Vector3(startPos.x + tempRate * xDis, startPos.y + tempRate * yDis, 0f);

            float xieLv = (endPos.y - startPos.y) / (endPos.x - startPos.x);
            // nxieLv is the slope of the perpendicular, and b below is that perpendicular's
            // intercept through tempCenterPos.
            float nxieLv = -1f / xieLv;

            float b = tempCenterPos.y - nxieLv * tempCenterPos.x;

            // a, bb and c are the coefficients of the quadratic obtained by substituting y =
            // nxieLv * x + b into the circle of radius tempR around tempCenterPos. Its two roots
            // are the points at that distance on each side of the segment.
            float a = 1f + Mathf.Pow(nxieLv, 2f);
            float bb = 2f * (nxieLv * b - tempCenterPos.x - nxieLv * tempCenterPos.y);
            float c = Mathf.Pow(tempCenterPos.x, 2f) + Mathf.Pow(b, 2f) - 2f * b * tempCenterPos.y + Mathf.Pow(tempCenterPos.y, 2f) - Mathf.Pow(tempR, 2);

            float x = 0;
            // The sign of tempR chooses the root, so a negative tempR lands on the other side.
            // Because tempR is squared in c, the distance is the same either way.
            if (tempR > 0f)
            {
                x = (-bb + Mathf.Sqrt(bb * bb - 4 * a * c)) / (2f * a);
            }
            else
            {
                x = (-bb - Mathf.Sqrt(bb * bb - 4 * a * c)) / (2f * a);
            }

            float y = nxieLv * x + b;
            path[i] = new Vector3(x, y, 0);
        }

        return path;
    }

    protected void SetEffect()
    {
        // The coroutine is hosted by the owner, so it keeps running across frames after Init has
        // returned.
        owner.StartCoroutine(ShowFx());
    }

    public override void EndWork()
    {
        //移除亡灵BUFF
        owner.RemoveBuffState(ActorBuffState.eUndead);
    }
}
