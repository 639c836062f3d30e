/*
 * Clears armor from up to three monsters the first time it is left-clicked, then plays a sound and
 * its second animation sheet and records the use. Monsters are taken in list order, and only those
 * with armor above zero count toward the limit.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 魔盾净化器
/// </summary>
public class ArmorCleaner : AuxiliaryBase
{
	public MutiSpriteAnimation spriteAni;

    private const int cleanNum = 3;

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

            int curNum = 0;
			List<Monster> list = GameData.GetAvailableMonsterList();
			for (int i = 0; i < list.Count; i++)
            {
                // Example: with five armored monsters the loop zeroes the first three and stops;
                // monsters with no armor are passed over without using up one of the three.
                if (curNum >= cleanNum)
                    break;
                
                Monster monster = list[i];
				if (monster.CurArmor > 0)
				{
					monster.CurArmor = 0;
					monster.PreArmor = 0;
                    curNum++;
				}
			}

			Singleton2Mono<AudioManager>.GetInstance().PlayArmorCleannerUse();
            spriteAni.PlayAtSheetIndex(1, false);

			StatisticsAuxiliary();
		}
	}
}
