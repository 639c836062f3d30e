/*
 * Stores a revive rate and the current level when an altar's gold, silver or copper effect fires,
 * and Relive later uses them once to revive the hero at that rate and return to the stored level.
 * Both fields are static, so the latest effect from any altar replaces earlier ones.
 */
using UnityEngine;

/// <summary>
/// 神殿
/// </summary>
public class AltarAuxiliary : TempleAuxiliaryBase
{
    static protected float reliveRate;

    protected override void Start()
    {
        base.Start();
    }

    public override void OnLeftClick()
    {
        base.OnLeftClick();
    }

    protected override void GoldEffect()
    {
        AltarAuxiliary.reliveRate = 1f;
        AltarAuxiliary.reliveLevel = GameData.GetCurrentLevel();
    }

    protected override void SilverEffect()
    {
        AltarAuxiliary.reliveRate = 0.6f;
        AltarAuxiliary.reliveLevel = GameData.GetCurrentLevel();
    }

    protected override void CopperEffect()
    {
        AltarAuxiliary.reliveRate = 0.3f;
        AltarAuxiliary.reliveLevel = GameData.GetCurrentLevel();
    }

    //复活（由状态Buff调用）
    static protected int reliveLevel = 0;

    /// <summary>
    /// reliveLevel 0 means no revive is pending; after a revive both fields are cleared, so another
    /// call does nothing until an effect fires again.
    /// </summary>
    public static void Relive()
    {
        if (reliveLevel > 0)
        {
            Hero.GetCurHero().BackToLifeEx(reliveRate);
            DiabloScene.GotoLevel(reliveLevel);

            CommonTooltip.Instance.ShowToast("at_relive_from_aux");

            reliveLevel = 0;
            reliveRate = 0;
        }
    }
}
