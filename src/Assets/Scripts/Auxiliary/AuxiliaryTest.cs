/*
 * Spawns two test auxiliaries on the battle grid and gives the current hero a thunder attack affix
 * only after rune stones have been installed in both of them. Generate places the instances. Each
 * installed stone, of any tier, reaches IsTrigger through the base class's tier dispatch.
 * IsTrigger counts down the static initCounts, which all instances share.
 */
using UnityEngine;
using System.Collections.Generic;

public class AuxiliaryTest : TempleAuxiliaryBase
{
    protected GridRoundThunderAtkAffix rootSkill = null;
    /// <summary>
    /// Static, so it is shared by every instance. Generate resets it to the number of instances it
    /// places, so two activations are needed in total, not two per instance.
    /// </summary>
    protected static int initCounts = 2;

	public AuxiliaryTest()
	{
	}

	public static void Generate()
    {
		ElementInfo tempInfo;
		List<Vector2> powerMatrixPos = new List<Vector2>();
        powerMatrixPos.Add(new Vector2(3, 1));
        tempInfo = HelpBehavior.GenerateInstance(powerMatrixPos,
                                                  GameData.GetBattlePrefabPath("auxiliary_test"),
                                                 "battleLayer1",
                                                 GridOccupancyType.eOccupancyAlone);
		// The mask grid is bound as an auxiliary before MatrixPos is copied from the spawn info
		// and FitPosition places the object.
		HelpBehavior.InitGridBind(tempInfo.maskGrid, MaskGridBindType.eAuxiliary, tempInfo.objInst);
		AuxiliaryBase tempAuxiliary = tempInfo.objInst.GetComponent<AuxiliaryBase>();
		tempAuxiliary.MatrixPos = tempInfo.matrixPos;
		tempAuxiliary.FitPosition();


        powerMatrixPos = new List<Vector2>();
        powerMatrixPos.Add(new Vector2(3, 6));
        tempInfo = HelpBehavior.GenerateInstance(powerMatrixPos,
                                                  GameData.GetBattlePrefabPath("auxiliary_test"),
                                                 "battleLayer1",
                                                 GridOccupancyType.eOccupancyAlone);
        HelpBehavior.InitGridBind(tempInfo.maskGrid, MaskGridBindType.eAuxiliary, tempInfo.objInst);
        tempAuxiliary = tempInfo.objInst.GetComponent<AuxiliaryBase>();
        tempAuxiliary.MatrixPos = tempInfo.matrixPos;
        tempAuxiliary.FitPosition();

		// Reset after both instances exist, so a new layout starts from two whatever an earlier
		// layout left.
		initCounts = 2;
	}

    protected override void Start()
    {
        base.Start();
        auxiliaryAttr = new AuxiliaryAttribute();
        auxiliaryAttr.name = "test";
        auxiliaryAttr.detail = "test";

        // The base class activates fxObj when a stone is selected, so an empty object is created
        // here to give that call a target.
        fxObj = new GameObject();
    }

    public override void OnLeftClick()
    {
        base.OnLeftClick();
    }

    protected void IsTrigger() {
        // Example: the first activation takes the count from 2 to 1 and nothing happens; the
        // second takes it to 0 and SetEffect(1.0f) runs.
        initCounts--;
        if(initCounts <= 0){
            SetEffect(1.0f);
        }
    }

    protected override void GoldEffect() {
        base.GoldEffect();
        IsTrigger();
    }

    protected override void SilverEffect() {
        base.SilverEffect();
        IsTrigger();
    }

    protected override void CopperEffect() {
        base.CopperEffect();
        IsTrigger();
    }

    protected void SetEffect(float rate) {
        AffixBaseAttribute attr = new AffixBaseAttribute();
        attr.minVal = attr.maxVal = rate;
        // Kept in rootSkill so Stop can suspend it later; minVal and maxVal both equal rate, so
        // the affix value is fixed.
        rootSkill = new GridRoundThunderAtkAffix();
        rootSkill.SetAffixAttr(attr);
        rootSkill.SetOwner(Hero.GetCurHero());
        rootSkill.SetTarget(null);
        fxObj.SetActive(true);
    }
    public void Stop()
    {
        if (rootSkill != null)
        {
            rootSkill.Suspend();
        }
    }
	
}
