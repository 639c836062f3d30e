/*
 * Plain data for one treasure box: equipment list, coins, tokens and an advanced-box flag.
 */
using System.Collections.Generic;
using UnityEngine;

public class TreasureBoxAttr
{
    public List<EquipAttribute> equipList = new List<EquipAttribute>();
    public int coinNum;
    public int tokenCoins;
    public bool isAdvanceBox;
}
