using System;

using Miletra;


[Serializable]
public class EquipAffixAttribute : AffixBaseAttribute
{
	public EquipAffixAttribute()
	{
	}
};
