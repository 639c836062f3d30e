using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Item = CoupleItem;

[Serializable]
[DBTableAttr("pr_templete")]
public class PropAttribute : DbObjectBase<PropAttribute>
{
	[DBFieldAttr("id")]
	public int id;

	[DBFieldAttr("display_order")]
	public int displayOrder;

	[DBFieldAttr("name")]
	public string name = "prop";

	[DBFieldAttr("detail")]
	public string detail = "prop";

	[DBFieldAttr("sprite_name")]
	public string spriteName = string.Empty;

	[DBFieldAttr("sprite_name_s")]
	public string spriteNameShade = string.Empty;

	[DBFieldAttr("sound")]
	public string sound = string.Empty;

	[DBFieldAttr("type")]
	public PropType type;

	[DBFieldAttr("effect_val")]
	public float effectVal;

	[DBFieldAttr("is_in_drop_pool")]
	public bool isInDropPool;

	[DBFieldAttr("is_default")]
	public bool isDefault;

	[DBFieldAttr("price")]
	public int price;

	[DBFieldAttr("base_price")]
	public int basePrice;

	[DBFieldAttr("unlock_price")]
	public int unlockPrice;

	[DBFieldAttr("drop_base")]
	public int dropBase;
	
	[DBFieldAttr("destroy_counter")]
	public int destroyCounter; 
	
	public int leftCount;

	public bool canDrop = true; //false for use only

	public bool canSell = true;

	[DBFieldAttr("translate_hp")]
	public int transferHP = 10;

	[DBFieldAttr("translate_mp")]
	public int transferMP = 2;

	[DBFieldAttr("soul_cost")]
	public int soulCost = 1;

	//extra used for some debuff
	public static int extraSoulCost = 0;

	public PropAttribute() { }
	
	public static bool UpdateProp(int propId, bool isInDropPool) {
		PropAttribute p = GetDataById(propId, false);
		if (p == null) {
			return false;
		}
		p.isInDropPool = isInDropPool;
		return p.UpdateDataToDb(); 
	}

	public int GetFullCost() {
		int cost = soulCost + extraSoulCost;
		#if !UNITY_EDITOR 
		cost -= GameData.isBanCarryover ? 0 : GameData.extraSoulOff;
		#endif
		CommonUtils.ClampMinimum2Int(ref cost, 0);
		return cost;
	}

	public string GetCost() {
		return string.Format(Localization.Get("at_cost_soul"), GetFullCost());
	}

	public string GetUseCount() {
		return string.Empty;
	}

	public string GetDisplayDetailWithCount() {
		return detail;
	}

	public int GetSalePrice() {
		return LimitPrice();
	}

	public bool UpdatePrice() {
		price = UnityEngine.Mathf.CeilToInt(price * 1.2f);
		LimitPrice();
		List<Item> conditions = new List<Item>();
		conditions.Add(new Item("price", price.ToString()));
		return base.UpdateDataToDb(conditions);
	}

	public void UpdatePrice(int p) {
		price = p;
		LimitPrice();
		List<Item> conditions = new List<Item>();
		conditions.Add(new Item("price", price.ToString()));
		base.UpdateDataToDb(conditions);
	}

	public static bool UpdatePriceById(int id) {
		PropAttribute pa = GetDataById(id, false);
		if (pa != null) {
			return pa.UpdatePrice();
		}
		return false;
	}

	public static void ResetAllPrice() {
		List<PropAttribute> arr = GetAllDataFromDb(false);
		foreach (PropAttribute pa in arr) {
			pa.price = pa.basePrice;
			pa.UpdateDataToDb();
		}
	}

	private int LimitPrice() {
		if (price / basePrice >= 100) {
			price = basePrice * 100;
		}
		return price;
	}
}
