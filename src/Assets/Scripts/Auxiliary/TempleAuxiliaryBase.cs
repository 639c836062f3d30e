/*
 * Base for the temple auxiliaries. A left click on an unused temple opens the rune stone dialog.
 * Selecting a stone records its tier and runs the matching tier effect, which subclasses override.
 * The temple is then marked used so it acts once.
 */
using UnityEngine;

public class TempleAuxiliaryBase : AuxiliaryBase 
{
    /// <summary>
    /// Static, so it counts used temples across all instances.
    /// </summary>
    public static int usedCounts = 0;
    public SceneStarType mainType;
    public GameObject fxObj = null;

	public TempleAuxiliaryBase()
	{
	}

    protected override void Start()
    {
        base.Start();
    }

    public override void OnLeftClick()
    {
        base.OnLeftClick();
        if(isUsed)
            return;
        Singleton2Mono<SteamWork>.GetInstance().UnlockAchievement(AchType.eACH5);
        CommonTooltip.Instance.ShowInstalRuneStone(true, auxiliaryAttr.name, auxiliaryAttr.detail, this);
    }

    public virtual void OnSelectRuneStone(SceneStarType type, SceneStarSubType subType)
    {
        if (isUsed)
            return;
        // mainType must be set before ApplyTemple, because CheckRuneStone reads it to choose the
        // effect.
        mainType = type;
        ApplyTemple();
        isUsed = true;
        AuxiliaryBase.StatisticsAuxiliary();
        // Needs fxObj assigned; a null fxObj here would throw after the effect has already been
        // applied.
        fxObj.SetActive(true);
        Singleton2Mono<SteamWork>.GetInstance().UnlockAchievement(AchType.eACH58);

        usedCounts++;
    }

    public virtual void ApplyTemple()
    {
        CheckRuneStone();
    }

    protected virtual void CheckRuneStone() {
        // A tier other than gold, silver or copper matches no case, so no effect runs, yet the
        // temple is still marked used.
        switch (mainType) {
            case SceneStarType.eGold: {
                    GoldEffect();
                } break;
            case SceneStarType.eSilver: {
                    SilverEffect();
                } break;
            case SceneStarType.eCopper: {
                    CopperEffect();
                } break;
        }
    }

    protected virtual void GoldEffect() {

    }

    protected virtual void SilverEffect() {

    }

    protected virtual void CopperEffect() {

    }
}
