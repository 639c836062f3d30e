/*
 * Reads one hero's user_hero_equip rows and turns each into an EquipAttribute. Each base template
 * from GameData.equipBaseMap is deep-cloned, then stamped with the row's id, worn and backup flags
 * and slot.
 */
using System.Collections.Generic;

/// <summary>
/// 英雄装备 (一行一件: which base equipment, worn or not, in which slot)
/// </summary>
[DBTableAttr("user_hero_equip")]
public class UserHeroEquipAttribute : DbObjectBase<UserHeroEquipAttribute>
{
    [DBFieldAttr("id")]
    public int id;

    [DBFieldAttr("user_hero_id")]
    public int userHeroId;

    [DBFieldAttr("equip_id")]
    public int equipId;

    [DBFieldAttr("is_equiped")]
    public bool isEquiped;

    [DBFieldAttr("is_backup")]
    public bool isBackup;

    [DBFieldAttr("equip_slot")]
    public EquipSlot equipSlot;

    /// <summary>
    /// 英雄的全部装备: copies of the base equipment carrying this row's id, state and slot
    /// </summary>
    public static List<EquipAttribute> GetEquipListByHeroId(int userHeroId)
    {
        List<EquipAttribute> equipList = new List<EquipAttribute>();
        List<UserHeroEquipAttribute> list = GetDataFromDb(new List<TripleItem> { new TripleItem("user_hero_id", "=", userHeroId.ToString()) });
        // A null query result gives an empty list, not null.
        if (list != null)
        {
            foreach (UserHeroEquipAttribute item in list)
            {
                EquipAttribute equip;
                // A row whose equipId has no template in equipBaseMap is skipped, with no error.
                if (GameData.equipBaseMap.TryGetValue(item.equipId, out equip))
                {
                    // Cloning keeps the per-row values off the shared template, so two rows with
                    // the same equipId give two separate objects.
                    equip = equip.DeepClone<EquipAttribute>();
                    equip.userEquipId = item.id;
                    equip.isEquiped = item.isEquiped;
                    equip.isBackup = item.isBackup;
                    equip.curEquipedSlot = item.equipSlot;
                    equipList.Add(equip);
                }
            }
        }
        return equipList;
    }
}
