/*
 * A one-time idol: a left click while unused opens a confirm tooltip asking for 40 soul and passes
 * this object to it, and the tooltip reports the choice through OnHintButtonClick. A confirmed
 * payment switches the sprite to its lit image and calls RestoreHp on the current hero with 0.2.
 */
using UnityEngine;

public class LifeIdolAuxiliary : AuxiliaryBase
{
    protected int soulCost = 40;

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

    /// <summary>
    /// Only index 0, the first button (labelled cm_confirm), acts; any other index closes the
    /// choice with nothing spent.
    /// </summary>
    public void OnHintButtonClick(int index)
    {
        if (index == 0)
        {
            // Without enough soul, nothing is spent and isUsed stays false, so a later left click
            // opens the confirmation again.
            if (MagicBltUI.MagicVal() >= soulCost)
            {
                isUsed = true;

                sprite.spriteName = "auxiliary_lifedo_on";
                MagicBltUI.DecreaseVal(soulCost);

                Hero.GetCurHero().RestoreHp(0.2f);

                StatisticsAuxiliary();
            }
            else
            {
                Singleton2Mono<AudioManager>.GetInstance().PlayWrong();
                CommonTooltip.Instance.ShowToast(Localization.Get("at_not_enough_soul"));
            }
        }
    }
}
