/*
 * End-of-run panel. On its first Begin it computes the final score from the statistics and pays a
 * coin bonus unless coins are punished. It then records the score in the local list, uploads it
 * and fills the labels. Other code sets the static factors and flags, and Reset restores all of
 * them except sceneModeFactor. OK hands a dead hero to DoHeroDied and otherwise returns to the
 * main scene.
 */
using UnityEngine;

// 结算界面：死亡或通关时计算最终得分与金币奖励，记录排行并提供返回主界面
public class GameOverUI : CommonTooltipPanelBase
{
    public static float coinBonus = 0f;
    public static float conquerFactor = 1f;
    public static bool isCoinPunished = false;
    public static bool isCompleted = false;
    /// <summary>
    /// Reset leaves this factor unchanged; it starts at 0.5.
    /// </summary>
    public static float sceneModeFactor = 0.5f;

    [HideInInspector]
    public bool isGameOver;

    public UILabel titleLabel;
    public UILabel scoreLabel;
    public UILabel coinLabel;
    public UILabel floorLabel;

    private bool mIsSettled;

    public static void Reset()
    {
        coinBonus = 0f;
        conquerFactor = 1f;
        isCoinPunished = false;
        isCompleted = false;
    }

    // The floors before (total) and the current one (data, not yet added up on a death).
    public static int GetFinalScores()
    {
        // Example: totals summing to 300 and a current floor of 41, with sceneModeFactor 0.5 and
        // conquerFactor 1, give CeilToInt(341 × 0.5) = CeilToInt(170.5) = 171.
        return Mathf.CeilToInt((Sum(DataStatistics.total) + Sum(DataStatistics.data)) * sceneModeFactor * conquerFactor);
    }

    static float Sum(DataInfo info)
    {
        return info.killNormalMonsterScores + info.killEliteMonsterScores + info.killBossMonsterScores
            + info.soulScores + info.runstoneScores + info.trapScores + info.auxiliarySores;
    }

    protected override void Begin()
    {
        base.Begin();
        // mIsSettled makes the settlement run once per panel object, so showing the panel again
        // pays no second bonus and records no second score.
        if (mIsSettled)
        {
            return;
        }
        mIsSettled = true;
        int scores = GetFinalScores();
        // Example: 171 points with coinBonus 0.1 give CeilToInt(17.1) = 18 coins. Any punishment
        // gives 0, and 0 coins skips PickUpCoin.
        int bonusCoins = isCoinPunished ? 0 : Mathf.CeilToInt(scores * coinBonus);
        Hero hero = Hero.GetCurHero();
        if (hero != null)
        {
            if (bonusCoins > 0)
            {
                hero.PickUpCoin(bonusCoins, false);
            }
            BattleScoresAttribute attr = new BattleScoresAttribute();
            attr.scores = scores;
            attr.heroId = hero.id;
            attr.level = GameData.GetCurrentLevel();
            attr.sceneMode = GameData.sceneMode;
            attr.conquerType = GameData.selectedConquer;
            BattleScoresAttribute.UpdateBattleScores(attr, 10);
            Singleton2Mono<SteamWork>.GetInstance().UploadScores(GameData.sceneMode.ToString(), scores, attr.level, hero.heroType, attr.conquerType, GameData.sceneMode);
        }
        // The completed title shows only when the run is marked completed and this panel is not
        // flagged as game over.
        titleLabel.text = Localization.Get(isCompleted && !isGameOver ? "cm_game_completed" : "cm_game_over");
        scoreLabel.text = scores.ToString();
        coinLabel.text = bonusCoins.ToString();
        floorLabel.text = GameData.GetCurrentLevel().ToString();
    }

    // 返回主界面; a dead hero's run ends through Hero.DoHeroDied (tombstone gift saved, back to the shop)
    public void OnOkClick()
    {
        UnShow();
        Hero hero = Hero.GetCurHero();
        if (hero != null && hero.state == ActorState.eDied)
        {
            hero.DoHeroDied();
            return;
        }
        Loading.GotoMainScene(delegate
        {
            BackpackInit.Instance.Close();
            Loading.QuitAll();
        });
    }

    public override void OnBgMaskClick()
    {
    }

    public override void OnEscapeClick()
    {
    }
}
