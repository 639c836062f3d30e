/*
 * Serializable equipment affix type that adds no members to its base.
 */
using System;



[Serializable]
public class EquipAffixAttribute : AffixBaseAttribute
{
	public EquipAffixAttribute()
	{
	}
};
