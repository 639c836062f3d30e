/*
 * Column terrain that can be used once. A left click asks to spend pillarSoulCost soul; confirming
 * reveals monsters and traps in the 3x3 area around the pillar and switches it to its used
 * visuals.
 */
using UnityEngine;

public class Pillars : TerrainItem 
{
    public GameObject domainFx;

    public MutiSpriteAnimation spriteAni;

    private bool used;
    public int pillarSoulCost = 10;

    protected override void Start()
    {
        base.Start();
        if (spriteAni != null && type == TerrainType.eColumn)
        {
            spriteAni.PlayRandom();
        }
    }

    public override void OnLeftClick()
    {
        if (!used && type == TerrainType.eColumn)
        {
            // In the tutorial scene the achievement is unlocked as soon as the prompt opens,
            // whether or not the pillar is then used.
            CommonTooltip.Instance.ShowHintTip(true, Localization.Get("cm_tip"), string.Format(Localization.Get("at_pillars_use_tip"), pillarSoulCost), Localization.Get("cm_confirm"), Localization.Get("cm_cancel"), this);
            if (GameData.curSceneType == SceneType.eTutorial)
            {
                Singleton2Mono<SteamWork>.GetInstance().UnlockAchievement(AchType.eACH93);
            }
        }
    }

    /// <summary>
    /// Only index 0 acts. Example: a cost of 10 with 12 soul leaves 2 and marks the pillar used;
    /// with 9 soul the wrong sound plays and the pillar stays usable.
    /// </summary>
    public void OnHintButtonClick(int index)
    {
        if (index == 0)
        {
            if (MagicBltUI.MagicVal() >= pillarSoulCost)
            {
                used = true;
                MagicBltUI.DecreaseVal(pillarSoulCost);
                HelpBehavior.GetInstance().ShowMonster3x3(MatrixPos);
                HelpBehavior.GetInstance().ShowTrap3x3(MatrixPos);
                spriteAni.PlayAtSheetIndex(1, true);
                sprite.spriteName = "pillars_purple";
                domainFx.SetActive(true);
                Singleton2Mono<AudioManager>.GetInstance().PlayPilliarUse();
            }
            else
            {
                Singleton2Mono<AudioManager>.GetInstance().PlayWrong();
                CommonTooltip.Instance.ShowToast(Localization.Get("at_not_enough_soul"));                
            }
        }
    }
}
