/*
 * On its first left click it restores all of the hero's armor, greys its sprite, shows a toast,
 * records the use and plays a sound; later clicks do nothing.
 */
using UnityEngine;

/// <summary>
/// 魔盾修复装置
/// </summary>
public class ArmorMender : AuxiliaryBase
{
	protected override void Start ()
	{
		base.Start();
	}

	public override void OnLeftClick ()
	{
		base.OnLeftClick();

		if (!isUsed)
		{
			isUsed = true;

			Hero hero = Hero.GetCurHero();
			hero.RestoreAllArmor();
            sprite.color = Color.gray;
			CommonTooltip.Instance.ShowToast(Localization.Get("at_armor_repaired"));

			StatisticsAuxiliary();

			Singleton2Mono<AudioManager>.GetInstance().PlayFuranceSucceed();
		}
	}
}
