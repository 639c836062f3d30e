/*
 * JSON models for a redeem response and its reward package, deserialized with Newtonsoft.Json.
 * Parser turns the response into localized tip text. Error codes 1, 2, 3 and 999 each map to one
 * message. Code 0 with a package applies coins, runestones and conquer unlocks, adding one
 * newline-ended line per reward.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

public class RedeemEquip
{
	public int clientId;

	public int count;
}
public class RedeemRunestone
{
	public SceneStarSubType subType;

	public int count;
}
public class RedeemConquer
{
	public int clientId;

	public int count;
}
public class RedeemPackage
{
	public int coin;

	public List<RedeemEquip> equip = new List<RedeemEquip>();

	/// <summary>
	/// Runestone rewards grouped by star type, each with sub-type and count.
	/// </summary>
	public Dictionary<SceneStarType, List<RedeemRunestone>> runestone = new Dictionary<SceneStarType, List<RedeemRunestone>>();

	public List<RedeemConquer> conquer = new List<RedeemConquer>();
}

public class Redeem
{
	public int err_code;

	public string message;

	public RedeemData data;

	public static string ChangeToJsonString(Redeem data)
	{
		return JsonConvert.SerializeObject(data);
	}

	public static Redeem ParseToObject(string dataStr)
	{
		if (dataStr == null || dataStr == string.Empty)
		{
			return null;
		}
		return (Redeem)JsonConvert.DeserializeObject(dataStr, typeof(Redeem));
	}

	public string ChangeToString()
	{
		return JsonConvert.SerializeObject(this);
	}

	/// <summary>
	/// Returns the parsed object, or null for empty input, and tips is always assigned. Any other
	/// error code gives empty tips. Equip entries are not read here. For example, 100 coins plus
	/// one copper runestone of count 2 give two tip lines.
	/// </summary>
	public static Redeem Parser(string data, out string tips)
	{
		Redeem redeem = Redeem.ParseToObject(data);
		tips = string.Empty;
		if (redeem != null)
		{
			if (redeem.err_code == 1)
			{
				tips = Localization.Get("at_redeem_error_1");
			}
			else if (redeem.err_code == 2)
			{
				tips = Localization.Get("at_redeem_error_2");
			}
			else if (redeem.err_code == 3)
			{
				tips = Localization.Get("at_redeem_error_3");
			}
			else if (redeem.err_code == 999)
			{
				tips = Localization.Get("at_redeem_error_999");
			}
			else if (redeem.err_code == 0 && redeem.data != null && redeem.data.package != null)
			{
				RedeemPackage package = redeem.data.package;
				if (package.coin > 0)
				{
					// Coins are added and saved before any tip text is built.
					GameData.userProperty.goldCoins += package.coin;
					GameData.userProperty.UpdateDataToDb(null, null);
					tips += string.Format(Localization.Get("at_get_redeem_coin") + "\n", package.coin);
				}
				if (package.runestone != null)
				{
					foreach (SceneStarType sceneStarType in package.runestone.Keys)
					{
						List<RedeemRunestone> list = package.runestone[sceneStarType];
						if (CommonUtils.IsListValid<RedeemRunestone>(list))
						{
							foreach (RedeemRunestone runestone in list)
							{
								// Null entries and counts of zero or less are skipped. Every star
								// type is picked up, but only copper, silver and gold add a tip
								// line.
								if (runestone != null && runestone.count > 0)
								{
									RuneStoneManager.PickUpRuneStone(sceneStarType, runestone.subType, runestone.count);
									if (sceneStarType == SceneStarType.eCopper)
									{
										tips += string.Format(Localization.Get("at_get_redeem_copper_rs") + "\n", runestone.count);
									}
									else if (sceneStarType == SceneStarType.eSilver)
									{
										tips += string.Format(Localization.Get("at_get_redeem_silver_rs") + "\n", runestone.count);
									}
									else if (sceneStarType == SceneStarType.eGold)
									{
										tips += string.Format(Localization.Get("at_get_redeem_gold_rs") + "\n", runestone.count);
									}
								}
							}
						}
					}
				}
				if (CommonUtils.IsListValid<RedeemConquer>(package.conquer))
				{
					foreach (RedeemConquer redeemConquer in package.conquer)
					{
						ConquerAttribute dataById = ConquerAttribute.GetDataById(redeemConquer.clientId, false);
						// Unknown ids and entries already unlocked are skipped, so a repeated
						// redeem neither unlocks nor reports them again.
						if (dataById != null && !dataById.isUnlock)
						{
							tips += string.Format(Localization.Get("at_get_redeem_conquer") + "\n", dataById.name);
							dataById.Change2Unlock(true);
						}
					}
				}
			}
		}
		return redeem;
	}
}
