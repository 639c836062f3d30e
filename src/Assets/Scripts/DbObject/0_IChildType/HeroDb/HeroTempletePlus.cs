/*
 * Reads and resets per-hero-type stat bonuses from hero_templete_plus. HeroAttrClone.InitHero
 * fetches a row with GetPlusByHeroType and adds it to the hero through PlusHeroAttr. ResetHeroPlus
 * zeroes the bonus columns of every row and writes each one back, matched by hero type.
 */
using System;
using System.Collections.Generic;

[Serializable]
[DBTableAttr("hero_templete_plus")]
public class HeroAttrClonePlus : DbObjectBase<HeroAttrClonePlus>
{
	[DBFieldAttr("id")]
	public int id;
	
	[DBFieldAttr("hero_type")]
	public HeroType heroType;
	
	[DBFieldAttr("hp")]
	public int hp;
	
	[DBFieldAttr("magic")]
	public int magic;
	
	[DBFieldAttr("strength")]
	public int strength;
	
	[DBFieldAttr("dex")]
	public int dex;
	
	[DBFieldAttr("intelligence")]
	public int intelligence;
	
	[DBFieldAttr("stamina")]
	public int stamina;
	
	public HeroAttrClonePlus()
	{
	}

	public static HeroAttrClonePlus GetPlusByHeroType(HeroType type)
	{
		List<TripleItem> whereItemList = new List<TripleItem>();
		whereItemList.Add(new TripleItem("hero_type", "=", type.ToString()));
		List<HeroAttrClonePlus> heroPlusAttrList =  DbObjectBase<HeroAttrClonePlus>.GetDataFromDb(whereItemList);
		// If several rows share a type, only the first one returned is used; when no row matches,
		// the result is null.
		if (CommonUtils.IsListValid(heroPlusAttrList))
		{
			return heroPlusAttrList[0];
		}
		return null;
	}
	
	public static void ResetHeroPlus()
	{
		List<HeroAttrClonePlus> plusList = DbObjectBase<HeroAttrClonePlus>.GetAllDataFromDb();
		
		if (CommonUtils.IsListValid(plusList))
		{
			foreach (HeroAttrClonePlus plus in plusList)
			{
				plus.hp = 0;
				plus.magic = 0;
				plus.strength = 0;
				plus.dex = 0;
				plus.intelligence = 0;
				plus.stamina = 0;
				
				plus.UpdateDataByType();
			}
		}
	}
	
	public bool UpdateDataByType()
	{
		List<CoupleItem> whereList = new List<CoupleItem>();
		whereList.Add(new CoupleItem("hero_type", heroType.ToString()));
		// Matches rows on hero_type rather than on id, and passes null as the set list.
		return UpdateDataToDb(null, whereList);
	}
	
	public void PlusHeroAttr(ref HeroAttrClone hero)
	{
		if (hero != null)
		{
			// Negative bonuses are ignored rather than subtracted: with hp = -5 the hero's hp is
			// unchanged, and with hp = 20 a hero at 100 goes to 120.
			hero.hp			+= hp > 0 ? hp : 0;
			hero.magic		+= magic > 0 ? magic : 0;
			hero.strength	+= strength > 0 ? strength : 0;
			hero.dex		+= dex > 0 ? dex : 0;
			hero.intelligence	+= intelligence > 0 ? intelligence : 0;
			hero.stamina	+= stamina > 0 ? stamina : 0;
		}
	}
};
