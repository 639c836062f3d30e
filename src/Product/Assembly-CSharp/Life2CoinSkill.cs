/*
 * Prop skill that turns blood items into coins: CheckIsTrigger finds the scene's active BloodItem
 * objects and caches them, and DoWork hides each one and plays the heart-to-coin effect on it.
 */
using UnityEngine;

public class Life2CoinSkill : PropSkillBase
{
    protected BloodItem[] curBloodItem;

    public Life2CoinSkill()
    {
        isTargetAll = true;
    }

    public override bool CheckIsTrigger(ref string tips)
    {
        if (!base.CheckIsTrigger(ref tips)) {
            return false;
        }

        BloodItem[] bloodItems = GameObject.FindObjectsOfType<BloodItem>();

        if (bloodItems == null || bloodItems.Length <= 0) {
            tips = Localization.Get("at_no_available_blood_item");
            return false;
        }

        this.curBloodItem = bloodItems;

        return true;
    }

    public override bool DoWork()
    {
        base.DoWork();

        // The cache is filled only by CheckIsTrigger, so DoWork returns false unless that check
        // has run and succeeded.
        if (this.curBloodItem != null) {
            for (int i = 0; i < curBloodItem.Length; i++) {
                curBloodItem[i].gameObject.SetActive(false);

                SkillFxManager.ShowHeart2CoinFx(curBloodItem[i]);
            }

            return true;
        }

        return false;
    }
}
