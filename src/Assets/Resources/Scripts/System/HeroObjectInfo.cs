/*
 * A Newtonsoft.Json-serializable record of a hero's type, hp, mp and two equipment attributes.
 * ParseToObject returns null for null or empty text.
 */
using System;
using Newtonsoft.Json;
using UnityEngine;

[Serializable]
public class HeroGiftInfo
{
	public static string ChangeToJsonString(RSKStash data)
	{
		return JsonConvert.SerializeObject(data);
	}

	public static HeroGiftInfo ParseToObject(string dataStr)
	{
		if (dataStr == null || dataStr == string.Empty)
		{
			return null;
		}
		return (HeroGiftInfo)JsonConvert.DeserializeObject(dataStr, typeof(HeroGiftInfo));
	}

	public string ChangeToString()
	{
		return JsonConvert.SerializeObject(this);
	}

	public HeroType type;

	public int hp;

	public int mp;

	public EquipAttribute equip1;

	public EquipAttribute equip2;
}
