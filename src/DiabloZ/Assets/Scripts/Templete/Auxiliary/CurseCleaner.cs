/*
 * On its first left click it switches its sprite to Saint_tomb_2, calls CurseAffix.Cleaner,
 * records the use, shows its effect object and plays a sound.
 */
using UnityEngine;

/// <summary>
/// 诅咒净化
/// </summary>
public class CurseCleaner : AuxiliaryBase
{
	public GameObject fxObj;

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

            //改变美术图
            UISprite sprite = this.gameObject.GetComponent<UISprite>();
            sprite.spriteName = "Saint_tomb_2";

			// Clearing comes before the use is recorded and before the visual and sound feedback.
			CurseAffix.Cleaner();
			StatisticsAuxiliary();

			fxObj.gameObject.SetActive(true);
			Singleton2Mono<AudioManager>.GetInstance().PlayCurseCleannerUse();
		}
	}
}
