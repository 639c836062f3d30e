/*
 * Spawns floating damage and restore numbers under the current hero's battleLayer3. Each one
 * destroys itself after showTime seconds, and the list lets Clean remove any still alive.
 * LoadResource must run first, or Generate does nothing.
 */
using System.Collections.Generic;
using UnityEngine;

// 飘字工厂：用飘字 prefab 显示伤害/回复数字，一段时间后销毁
public class InfoShowFactory
{
    public static float showTime = 1f;

    private static GameObject mPrefab;
    private static List<GameObject> mShowList = new List<GameObject>();

    public static void LoadResource()
    {
        mPrefab = Resources.Load(GameData.GetFxPrefabPath("hit_font")) as GameObject;
    }

    public static void Generate(InfoShowObject obj)
    {
        Hero hero = Hero.GetCurHero();
        if (mPrefab == null || hero == null || hero.battleLayer3 == null)
        {
            return;
        }
        GameObject textObj = Object.Instantiate(mPrefab) as GameObject;
        textObj.transform.parent = hero.battleLayer3.transform;
        textObj.transform.localPosition = obj.position;
        // A critical number is drawn at 1.5 times the normal scale.
        textObj.transform.localScale = obj.isCritical ? Vector3.one * 1.5f : Vector3.one;
        UILabel label = textObj.GetComponentInChildren<UILabel>();
        if (label != null)
        {
            // The sign comes from isRestore: info "12" shows as "+12" for a restore and "-12"
            // otherwise.
            label.text = (obj.isRestore ? "+" : "-") + obj.info;
            label.color = obj.color;
        }
        mShowList.Add(textObj);
        // Destruction is only scheduled here. The list keeps the reference until Clean clears it.
        Object.Destroy(textObj, showTime);
    }

    public static void Clean()
    {
        for (int i = 0; i < mShowList.Count; i++)
        {
            // Objects whose timer has already destroyed them compare equal to null and are
            // skipped.
            if (mShowList[i] != null)
            {
                Object.Destroy(mShowList[i]);
            }
        }
        mShowList.Clear();
    }
}
