/*
 * Base for grid objects that are used once: Start loads the attribute for the object's type and,
 * the first time that type is met, shows its tooltip and marks it as shown. Subclasses guard their
 * action with isUsed and call StatisticsAuxiliary after each use.
 */
using UnityEngine;

/// <summary>
/// 辅助物件基类
/// </summary>
public class AuxiliaryBase : GridBase
{
	public AuxiliaryType type;
	public UISprite sprite;
    protected bool isUsed;
	protected AuxiliaryAttribute auxiliaryAttr;
	public bool hasStartShowed = true;

	/// <summary>
	/// Row and column are joined with no separator; row 2, col 5 gives auxiliary_25.
	/// </summary>
	public static string GetAuxiliaryObjName(int row, int col)
	{
		return "auxiliary_" + row + col;
	}

	protected override void Start ()
	{
		base.Start();

		if (type != AuxiliaryType.eNone)
		{
			auxiliaryAttr = GameData.auxiliaryBaseMap[type];
			 hasStartShowed = auxiliaryAttr.isShowed;
		}

		// The last tooltip argument is true only on this first showing.
		if (!hasStartShowed)
		{
			OnRightClick();
			hasStartShowed = true;
			auxiliaryAttr.Change2Showed(true);
		}

		UpdateGrids(false, false, false);
	}

	public override void OnLeftClick ()
	{

	}

	public override void OnRightClick ()
	{
		CommonTooltip.Instance.ShowBattleItem(true, auxiliaryAttr.name, auxiliaryAttr.detail, sprite.atlas, sprite.spriteName, null, null, !hasStartShowed);
	}

	public static void StatisticsAuxiliary()
	{
		DataStatistics.data.usedAuxiliaries++;
		// Each use lowers the score by five times the current level; at level 4 it subtracts 20.
		DataStatistics.data.auxiliarySores += -5 * GameData.GetCurrentLevel();
	}
}
