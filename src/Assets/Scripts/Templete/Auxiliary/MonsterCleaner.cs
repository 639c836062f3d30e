/*
 * After a confirmed soul payment, deals 1 HP of damage to every available monster and shows darts
 * flying outward from this object. OnLeftClick only opens the confirmation; the tooltip calls
 * OnHintButtonClick, which with index 0 and enough soul starts the animation and the FlyDarts
 * coroutine, marks the object used, pays and damages the monsters. The damage is applied at once
 * in that call, while the darts are only a visual that runs on its own over the next frames.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MonsterCleaner : AuxiliaryBase
{
    public MutiSpriteAnimation spriteAni;

    public GameObject dartBase;
    public int dartNum;
    public int dartStartAngle;
    public float flyTime = 1f;
    public int soulCost = 60;

    protected override void Start()
    {
        base.Start();
    }

    public override void OnLeftClick()
    {
        base.OnLeftClick();

        if (!isUsed)
        {
            CommonTooltip.Instance.ShowHintTip(true,
                Localization.Get("cm_tip"),
                string.Format(Localization.Get("at_pillars_use_tip"), soulCost),
                Localization.Get("cm_confirm"),
                Localization.Get("cm_cancel"),
                this);
        }
    }

    public void OnHintButtonClick(int index)
    {
        if (index == 0)
        {
            if (MagicBltUI.MagicVal() >= soulCost)
            {
                spriteAni.PlayAtSheetIndex(0, false);

                // The coroutine runs alongside this method; the damage loop below does not wait
                // for the darts.
                StartCoroutine(FlyDarts());

                isUsed = true;
                MagicBltUI.DecreaseVal(soulCost);

                List<Monster> list = GameData.GetAvailableMonsterList();
                for (int i=0; i<list.Count; i++)
                {
                    Monster monster = list[i];
                    monster.LoseHp(1);

                    // Each monster loses 1 HP and has CheckRoundEnd(false) called right away,
                    // before the next monster is handled.
                    monster.CheckRoundEnd(false);
                }

                StatisticsAuxiliary();
            }
            else
            {
                Singleton2Mono<AudioManager>.GetInstance().PlayWrong();
                CommonTooltip.Instance.ShowToast(Localization.Get("at_not_enough_soul"));
            }
        }
    }

    IEnumerator FlyDarts()
    {
        // Darts are spaced evenly around a full circle; with dartNum 8 they are 45 degrees apart,
        // and with dartNum 0 the loop below never runs.
        float angle = 360f / dartNum;

        //将这些造出来的飞镖都放置在玩家战斗界面，避免玩家移动的时候出现这些飞镖在场景上的问题
        GameObject layer3 = Hero.GetCurHero().battleLayer3;

        //将飞镖索引先缓存起来，方便后面统一销毁
        GameObject[] newDartObjs = new GameObject[dartNum];

        for (int i=0; i<dartNum; i++)
        {
            GameObject newDart = GameObject.Instantiate(dartBase);
            newDart.name = "dart_" + i;

            // Parenting to the hero's battle layer and copying this object's local position
            // assumes both share the same local space.
            newDart.transform.parent = layer3.transform;
            newDart.transform.localPosition = this.transform.localPosition;
            newDart.transform.localScale = Vector3.one;

            newDart.SetActive(true);

            // Angle in radians, stepping down from dartStartAngle; with dartStartAngle 90 and
            // dartNum 4 the darts head at 90, 0, -90 and -180 degrees, each moving 640 local units
            // from this object's position over flyTime seconds.
            float thiTa = ((dartStartAngle - i * angle) / 180) * Mathf.PI;
            iTween.MoveTo(newDart, iTween.Hash(
                "position", new Vector3(this.transform.localPosition.x + 640 * Mathf.Cos(thiTa),
                                        this.transform.localPosition.y + 640 * Mathf.Sin(thiTa),
                                        0),
                "time", flyTime,
                "islocal", true,
                "easeType", iTween.EaseType.linear
                ));

            // In iTween's RotateBy, z 1 means one full turn, so each dart spins a full turn every
            // 0.5 seconds, looping until destroyed.
            iTween.RotateBy(newDart, iTween.Hash(
                "z", 1,
                "easeType", iTween.EaseType.linear,
                "loopType", iTween.LoopType.loop,
                "time", 0.5f
                ));

            //缓存当前镖实体索引
            newDartObjs[i] = newDart;

            // Yielding a non-null value waits one frame, so the darts launch one per frame rather
            // than all at once.
            yield return 1;
        }

        // The darts are destroyed 1 second after the last one launches, whatever flyTime is; with
        // the default flyTime of 1 this is about when the last one lands.
        yield return new WaitForSeconds(1f);

        //销毁飞镖
        for (int j=0; j<newDartObjs.Length; j++)
        {
            NGUITools.Destroy(newDartObjs[j]);
        }
    }

    /// <summary>
    /// Shows the fixed sprite name monster_cleaner rather than the current sprite the base version
    /// uses.
    /// </summary>
    public override void OnRightClick()
    {
        CommonTooltip.Instance.ShowBattleItem(true, auxiliaryAttr.name, auxiliaryAttr.detail, sprite.atlas, "monster_cleaner", null, null, !hasStartShowed);
    }
}
