/*
 * Hint tile that calls the base UpdateGrids on start; clicking shows the hint tooltip, marks it
 * shown, hides itself, frees its cell and plays a sound.
 */
using UnityEngine;

public class Hint : GridBase
{
    protected override void Start()
    {
        base.Start();
        UpdateGrids(false, false, false);
    }

    public override void OnLeftClick()
    {
        CommonTooltip.Instance.ShowHintTip(true, Localization.Get("cm_tip"), GameData.hint.detail, Localization.Get("cm_confirm"), null, this);
        GameData.hint.UpdateShowState(true);
        base.gameObject.SetActive(false);
        GameData.usableGridList.Add(MatrixPos);
        Singleton2Mono<AudioManager>.GetInstance().PlayGetHintSound(0.2f);
    }

    public override void OnRightClick()
    {
    }
}
