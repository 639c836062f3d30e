/// <summary>
/// NPC类型 (NpcManager keeps a map for the values 0..7)
/// </summary>
public enum NpcType
{
    eUnknow = 0,

    eEquipTradeNpc,

    ePropTradeNpc,

    eRuneFurnceNpc,

    eEquipFurnaceNpc,

    eTattooistNpc,

    eCleanerNpc,

    eSkillTradeNpc,
}
