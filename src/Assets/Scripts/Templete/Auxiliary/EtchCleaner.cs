/*
 * On its first left click it marks itself used, plays a sound and its second animation sheet,
 * calls EtchAffix.Cleaner and records the use; a separate sound plays when it starts.
 */
using UnityEngine;

/// <summary>
/// 侵蚀净化
/// </summary>
public class EtchCleaner : AuxiliaryBase
{
	public MutiSpriteAnimation spriteAni;

	protected override void Start ()
	{
		base.Start();

		Singleton2Mono<AudioManager>.GetInstance().PlayEtchCleanerAppear();
	}

	public override void OnLeftClick ()
	{
		base.OnLeftClick();

		if (!isUsed)
		{
            isUsed = true;

			Singleton2Mono<AudioManager>.GetInstance().PlayAcidPoolAppear();
            spriteAni.PlayAtSheetIndex(1, false);

			EtchAffix.Cleaner();

			StatisticsAuxiliary();
		}
	}
}
